using System.Xml.XPath;

namespace InfoPathDebugger.RuleManager
{
    /// <summary>
    /// Executes one kind of action of a rule.
    /// </summary>
    public interface IActionExecutor
    {
        void Execute(XPathNavigator actionNav, XPathNavigator dataSourceNav, object additionalData);
    }
}
