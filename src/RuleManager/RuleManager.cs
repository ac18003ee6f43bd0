using System;
using System.Xml.XPath;
using Microsoft.Office.InfoPath;
using System.Collections.Generic;

namespace InfoPathDebugger.RuleManager
{
    /// <summary>
    /// The RuleManager is used for triggering rule validation and executing support action.
    /// </summary>
    public class RuleManager
    {
        /// <summary>
        /// Key: prefix; Value: namespace
        /// </summary>
        protected IDictionary<string, string> _nsDict;

        private DataSourceCollection _allDS;

        private DataSource _mainDS;

        private DataConnectionCollection _dataConnections;

        private string _role;

        private IActionExecutor _assignmentActionExecutor;

        private IActionExecutor _queryActionExecutor;

        #region constructor

        public RuleManager()
        {
        }

        public RuleManager(DataSourceCollection dataSources, DataSource mainDataSource, DataConnectionCollection dataConnections, string userRole)
        {
            _allDS = dataSources;
            _mainDS = mainDataSource;
            _dataConnections = dataConnections;
            _role = userRole;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The main data source of ther current InfoPath form.
        /// </summary>
        public DataSource MainDataSource
        {
            set
            {
                _mainDS = value;
            }
            get
            {
                return _mainDS;
            }
        }

        /// <summary>
        /// The collection of all data source include main data source and secondary data sources.
        /// </summary>
        public DataSourceCollection AllDataSource
        {
            set
            {
                _allDS = value;
            }
            get
            {
                return _allDS;
            }
        }

        /// <summary>
        /// Specifies the user role information. If the role is not specified, action""Assign value" or "Do a query" that need role information to validate the rule will be disabled.
        /// And an excepiton which indicated this information will be thrown.
        /// </summary>
        public string Role
        {
            set
            {
                this._role = value;
            }
            get
            {
                return this._role;
            }
        }

        public DataConnectionCollection DataConnections
        {
            set
            {
                this._dataConnections = value;
            }
            get
            {
                return this._dataConnections;
            }
        }

        /// <summary>
        /// Assigned the delegator which process " Assign value" action in rule.
        /// </summary>
        public IActionExecutor AssignmentActionExecutor
        {
            set
            {
                _assignmentActionExecutor = value;
            }
            get
            {
                return _assignmentActionExecutor;
            }
        }

        /// <summary>
        /// Assigned the delegator which process "Query" action in rule.
        /// </summary>
        public IActionExecutor QueryActionExecutor
        {
            set
            {
                _queryActionExecutor = value;
            }
            get
            {
                return _queryActionExecutor;
            }
        }

        #endregion

        /// <summary>
        /// Execute a single infopath rule.
        /// Return false if the rule is disable or the condition is not satisfied.
        /// </summary>
        /// <param name="ruleNav"></param>
        /// <returns></returns>
        public bool ExecuteRule(XPathNavigator ruleNav)
        {
            // The copy lets the walk over child elements move freely without disturbing the
            // caller's navigator.
            XPathNavigator navigator = ruleNav.CreateNavigator();

            string isEnabled = navigator.GetAttribute("isEnabled", string.Empty);
            string condition = navigator.GetAttribute("condition", string.Empty);
            
            if(!isRuleExecutable(isEnabled, condition))
            {
                return false;
            }

            // Each child element of the rule is one action, run in document order; an action with
            // an unrecognised name is skipped, not rejected.
            if (navigator.MoveToChild(XPathNodeType.Element))
            {
                do
                {
                    ExecuteAction(navigator);
                }
                while (navigator.MoveToNext(XPathNodeType.Element));
            }

            // True means the rule was allowed to run, not that any action succeeded; a failing
            // action throws instead.
            return true;
        }

        /// <summary>
        /// Execute a single infopath action.
        /// </summary>
        /// <param name="actionNav"></param>
        public void ExecuteAction(XPathNavigator actionNav)
        {
            // Only the local name is compared, so the action element's namespace prefix does not
            // matter.
            string actionName = actionNav.LocalName;
            switch (actionName)
            {
                case "assignmentAction":

                    if (_assignmentActionExecutor == null)
                        throw new MemberAccessException("AssignmentActionExecutor is null.");

                    // The assignment executor gets no extra data, while the query executor below
                    // receives the data connections.
                    _assignmentActionExecutor.Execute(actionNav, this.getMainDataSourceNavigator(), null);
                    break;

                case "queryAction":

                    if (_queryActionExecutor == null)
                        throw new MemberAccessException("QueryActionExecutor is null.");
                    
                    _queryActionExecutor.Execute(actionNav, this.getMainDataSourceNavigator(), _dataConnections);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Get the navigator of the main data source.
        /// </summary>
        /// <returns></returns>
        protected virtual XPathNavigator getMainDataSourceNavigator()
        {
            // A new navigator is created on every call, so each lookup starts from the root of the
            // main data source.
            XPathNavigator navigator = _mainDS.CreateNavigator();

            // The namespace table is filled once, from the first navigator, and is not refreshed
            // if MainDataSource is later replaced.
            if (_nsDict == null)
            {
                _nsDict = XPathHelper.RetrieveNamespaces(navigator);
            }

            return navigator;
        }

        #region private methods

        /// <summary>
        /// Judge whether a rule is executable.
        /// </summary>
        /// <param name="isEnabled">"no" indicates disabled. Other value indicates enabled.</param>
        /// <param name="condition">If empty, the return is true. Else, the return dependes the result of evaluating the condition.</param>
        /// <returns></returns>
        private bool isRuleExecutable(string isEnabled, string condition)
        {
            // The match ignores case, so "No" or "NO" also disables the rule; a missing attribute
            // is enabled.
            if (string.Compare(isEnabled, "no", true) == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(condition))
            {
                return true; // has no constraint
            }

            return evaluateCondition(condition);
        }

        /// <summary>
        /// Evaluate a single condition without "and" or "or".
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private bool isConditionTrue(string condition)
        {
            // The operator is found by plain substring search, checked in this order, so a value
            // containing " = " is taken as an equality test even if it also holds another
            // operator.
            if (condition.Contains(" = "))
            {
                return processCompareCondition(condition, " = ");
            }
            else if (condition.Contains(" != "))
            {
                return processCompareCondition(condition, " != ");
            }
            else if (condition.Contains("contains("))
            {
                // For "contains(a, b)" the arguments start 9 characters after the match, the
                // length of "contains(", and end just before the first ")" that follows.
                int startPosition = condition.IndexOf("contains(") + 9;
                int endPosition = condition.IndexOf(")", startPosition) - 1;

                string containString = condition.Substring(startPosition, endPosition - startPosition + 1);
                bool contains = processCompareCondition(containString, ", ");
                // "not(contains(a, b))" is the negated form.
                return condition.Contains("not(contains(") ? !contains : contains;
            }
            else
            {
                // Any form not recognised above counts as false, so the rule it belongs to is
                // skipped.
                return false;
            }
        }

        /// <summary>
        /// Evaluate a combined condition.
        /// except that: "xx and yy" has a hight execute level than "zz or ww".
        /// suppose there is no nested condition.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private bool evaluateCondition(string condition)
        {
            // Splitting on " or " first, then " and ", gives "and" the higher precedence: "a and b
            // or c" is (a and b) or c. Parentheses and nesting are not handled.
            string[] singleConditions = condition.Split(new string[] { " or " }, StringSplitOptions.RemoveEmptyEntries);

            bool result = false;
            foreach (string singleCondition in singleConditions)
            {
                // Because of the short circuit, later groups are not evaluated once one is true,
                // so they cannot throw.
                result = result || evaluateAndCondition(singleCondition);
            }

            return result;
        }

        /// <summary>
        /// Evaluate a condition with "and".
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private bool evaluateAndCondition(string condition)
        {
            string[] singleConditions = condition.Split(new string[] { " and " }, StringSplitOptions.RemoveEmptyEntries);
            bool result = true;
            foreach (string singleCondition in singleConditions)
            {
                // Once a part is false, the rest are not evaluated.
                result = result && isConditionTrue(singleCondition);
            }

            return result;
        }

        /// <summary>
        /// IP posibly has these comparing symbol: '=', '!=', contains. 
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private bool processCompareCondition(string condition, string symbol)
        {
            // split the condition into left and right.
            string[] operands = condition.Split(new string[] { symbol }, StringSplitOptions.RemoveEmptyEntries);
            // The input must contain the symbol with text on both sides; otherwise operands[1]
            // does not exist and this throws.
            string leftOperand = operands[0];
            string rightOperand = operands[1];

            // A right side that refers to a field is replaced by that field's current value before
            // comparing.
            if(rightOperand.Contains("my:"))
            {
                rightOperand = retrieveDataSourceNodeValue(rightOperand);
            }

            // In IP rule, singleQuato(') string which has no backslash(\).
            rightOperand = rightOperand.Replace("\"", "").Trim();

            // prepare left operand
            string leftOpValue = string.Empty;
            // The role check matches the whole left operand exactly; any other left side is taken
            // as a field path.
            if (leftOperand.Equals("xdXDocument:get-Role()"))
            {
                // assign user role
                if (string.IsNullOrEmpty(this._role))
                {
                    // This stops the whole rule instead of letting the condition quietly count as
                    // false.
                    throw new MemberAccessException("The role information is null. This rule ask for the user role. Please specifies the user role before execute this rule.");
                }

                leftOpValue = _role;
            }
            else
            {
                leftOpValue = retrieveDataSourceNodeValue(leftOperand);
            }

            bool result = false;

            // Compare right operand and left operand.
            switch (symbol)
            {
                case " = ":

                    // The comparison is exact and case sensitive, on raw strings, with no number
                    // or date conversion.
                    result = leftOpValue == rightOperand;
                    break;

                case " != ":

                    result = leftOpValue != rightOperand;
                    break;

                case ", ":

                    result = leftOpValue.Contains(rightOperand);
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Get node value by execute xpath on main data source.
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        private string retrieveDataSourceNodeValue(string xpath)
        {
            XPathNavigator mainDSNav = getMainDataSourceNavigator();
            // The path is searched anywhere in the document, so when several nodes match, which
            // one is used depends on GetNodeValue.
            string nodeValue = XPathHelper.GetNodeValue(mainDSNav, "//" + xpath, "my");

            return nodeValue;
        }

        #endregion
    }
}
