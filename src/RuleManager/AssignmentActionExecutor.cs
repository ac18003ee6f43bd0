using System;
using System.Xml.XPath;

namespace InfoPathDebugger.RuleManager
{
    /// <summary>
    /// Executes the "Assign value" action of a rule.
    /// </summary>
    public class AssignmentActionExecutor : IActionExecutor
    {
        /// <summary>
        ///  Execute a assignment action.
        /// </summary>
        /// <param name="actionNav"></param>
        /// <param name="dataSourceNav"></param>
        /// <param name="additionalData">非指定参数</param>
        public void Execute(XPathNavigator actionNav, XPathNavigator dataSourceNav, object additionalData)
        {
            // get attributes.
            string targetField = actionNav.GetAttribute("targetField", string.Empty);
            // The value is written as plain text; only the user name function is evaluated, and no
            // other expression is.
            string expression = parseExpression(actionNav.GetAttribute("expression", string.Empty));

            // The target is looked up anywhere in the document with the "my" prefix, and failure
            // raises an error instead of being ignored.
            if (!XPathHelper.SetNodeValue(dataSourceNav, "//" + targetField, expression, "my"))
            {
                throw new ApplicationException(
                    string.Format("Failed to set value '{0}' to '{1}'", expression, targetField));
            }
        }

        private string parseExpression(string expression)
        {
            // remove the double quote(") referenceed from IP.
            expression = expression.Replace("\"", "").Trim();
            if (expression == "xdUser:get-UserName()")
            {
                expression = string.Format(@"{0}\{1}", Environment.UserDomainName, Environment.UserName);
            }

            return expression;
        }
    }
}
