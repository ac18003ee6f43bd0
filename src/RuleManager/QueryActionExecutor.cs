using System;
using System.Xml.XPath;
using Microsoft.Office.InfoPath;

namespace InfoPathDebugger.RuleManager
{
    /// <summary>
    /// Executes the "Query using a data connection" action of a rule.
    /// </summary>
    public class QueryActionExecutor : IActionExecutor
    {
        /// <summary>
        /// Execute a query action.
        /// </summary>
        /// <param name="actionNav"></param>
        /// <param name="dataSourceNav"></param>
        /// <param name="additionalData">The form's DataConnectionCollection.</param>
        public void Execute(XPathNavigator actionNav, XPathNavigator dataSourceNav, object additionalData)
        {
            string adapter = actionNav.GetAttribute("adapter", string.Empty);
            DataConnectionCollection dataConnections = (DataConnectionCollection)additionalData;

            DataConnection dataConnection = dataConnections[adapter];
            if (dataConnection == null)
            {
                throw new ApplicationException(
                    string.Format("Failed to find data connection '{0}'", adapter));
            }

            dataConnection.Execute();
        }
    }
}
