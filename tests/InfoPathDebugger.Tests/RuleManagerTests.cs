/*
 * Tests RuleManager.ExecuteRule on single xsf:rule fragments run against a small in-memory
 * document. DocumentRuleManager subclasses RuleManager so that the main data comes from its own
 * XmlDocument, and it sets the role Clerk and an assignment executor but no query executor. Rule
 * wraps raw attributes and action markup in an xsf:rule element, and Assign builds a rule holding
 * one assignmentAction. Each test checks whether the rule ran, the field values it left, or the
 * exception it raised.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using InfoPathDebugger.RuleManager;
using Xunit;

namespace InfoPathDebugger.Tests
{
    /// <summary>
    /// The rule branches of RuleManager and its action executors, on main data held in a document.
    /// </summary>
    public class RuleManagerTests
    {
        /// <summary>
        /// Every fragment uses the xsf prefix on its rule and action elements, so it must declare
        /// the namespace for LoadXml to parse it.
        /// </summary>
        private const string Xsf = "xmlns:xsf=\"http://schemas.microsoft.com/office/infopath/2003/solutionDefinition\"";

        private class DocumentRuleManager : RuleManager.RuleManager
        {
            public readonly XmlDocument Data = new XmlDocument();

            public DocumentRuleManager()
            {
                Data.LoadXml("<my:f xmlns:my=\"urn:my\"><my:a>alpha</my:a><my:b>beta</my:b></my:f>");
                Role = "Clerk";
                AssignmentActionExecutor = new AssignmentActionExecutor();
            }

            /// <summary>
            /// Hands out a navigator on Data, so assignments change Data and Value reads the
            /// changes back.
            /// </summary>
            protected override XPathNavigator getMainDataSourceNavigator()
            {
                return Data.CreateNavigator();
            }

            public string Value(string field)
            {
                return XPathHelper.GetNodeValue(Data.CreateNavigator(), "//my:" + field, "my");
            }
        }

        private static XPathNavigator Rule(string attributes, string actions)
        {
            XmlDocument rule = new XmlDocument();
            // Attributes go in unescaped, which is why the conditions in the tests carry &quot;
            // and &gt; as XML entities.
            rule.LoadXml(string.Format("<xsf:rule {0} {1}>{2}</xsf:rule>", Xsf, attributes, actions));
            return rule.DocumentElement.CreateNavigator();
        }

        private static XPathNavigator Assign(string field, string expression)
        {
            return Rule(string.Empty, string.Format("<xsf:assignmentAction targetField=\"{0}\" expression=\"{1}\"/>", field, expression));
        }

        /// <summary>
        /// "and" binds tighter than "or": row six is false or (true and true), so true; row seven
        /// is (true and false) or false, so false. In XPath 1.0, &gt; on two strings compares them
        /// as numbers, and NaN &gt; NaN is false.
        /// </summary>
        [Theory]
        [InlineData("my:a = &quot;alpha&quot;", true)]
        [InlineData("my:a != &quot;alpha&quot;", false)]
        [InlineData("contains(my:a, &quot;lph&quot;)", true)]
        [InlineData("not(contains(my:a, &quot;lph&quot;))", false)]
        [InlineData("my:a = my:b", false)]
        [InlineData("my:a = &quot;x&quot; or my:b = &quot;beta&quot; and my:a = &quot;alpha&quot;", true)]
        [InlineData("my:a = &quot;alpha&quot; and my:b = &quot;alpha&quot; or my:a = &quot;x&quot;", false)]
        [InlineData("xdXDocument:get-Role() = &quot;Clerk&quot;", true)]
        [InlineData("my:a &gt; &quot;a&quot;", false)]
        public void ConditionDecidesWhetherRuleRuns(string condition, bool runs)
        {
            DocumentRuleManager ruleManager = new DocumentRuleManager();
            XPathNavigator rule = Rule("condition=\"" + condition + "\"",
                "<xsf:assignmentAction targetField=\"my:b\" expression=\"&quot;set&quot;\"/>");

            // ExecuteRule returns whether the rule ran, and my:b changes only in that case.
            Assert.Equal(runs, ruleManager.ExecuteRule(rule));
            Assert.Equal(runs ? "set" : "beta", ruleManager.Value("b"));
        }

        [Fact]
        public void DisabledRuleDoesNotRun()
        {
            DocumentRuleManager ruleManager = new DocumentRuleManager();
            XPathNavigator rule = Rule("isEnabled=\"No\"", "<xsf:assignmentAction targetField=\"my:b\" expression=\"x\"/>");

            Assert.False(ruleManager.ExecuteRule(rule));
            Assert.Equal("beta", ruleManager.Value("b"));
        }

        [Fact]
        public void RoleConditionWithoutRoleThrows()
        {
            DocumentRuleManager ruleManager = new DocumentRuleManager();
            // With no role, a condition on get-Role() is expected to throw MemberAccessException
            // instead of evaluating to false.
            ruleManager.Role = null;

            Assert.Throws<MemberAccessException>(() => ruleManager.ExecuteRule(
                Rule("condition=\"xdXDocument:get-Role() = &quot;Clerk&quot;\"", string.Empty)));
        }

        [Fact]
        public void AssignmentSetsLiteralAndUserName()
        {
            DocumentRuleManager ruleManager = new DocumentRuleManager();

            ruleManager.ExecuteRule(Assign("my:a", "&quot;two words&quot;"));
            ruleManager.ExecuteRule(Assign("my:b", "xdUser:get-UserName()"));

            Assert.Equal("two words", ruleManager.Value("a"));
            Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, ruleManager.Value("b"));
        }

        [Fact]
        public void AssignmentToMissingFieldThrows()
        {
            ApplicationException exception = Assert.Throws<ApplicationException>(
                () => new DocumentRuleManager().ExecuteRule(Assign("my:missing", "x")));
            Assert.Equal("Failed to set value 'x' to 'my:missing'", exception.Message);
        }

        [Fact]
        public void QueryWithoutExecutorThrowsAndUnknownActionIsSkipped()
        {
            DocumentRuleManager ruleManager = new DocumentRuleManager();

            // An action kind with no executor is skipped and the rule still counts as run; a
            // queryAction with no executor set throws instead.
            Assert.True(ruleManager.ExecuteRule(Rule(string.Empty, "<xsf:dialogBoxMessageAction/>")));
            Assert.Throws<MemberAccessException>(() => ruleManager.ExecuteRule(
                Rule(string.Empty, "<xsf:queryAction adapter=\"Cities\"/>")));
        }
    }
}
