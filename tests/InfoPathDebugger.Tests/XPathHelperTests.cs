/*
 * Tests the path helpers and the template rewriting against a small document in the urn:my
 * namespace under the my prefix. The path tests expect duplicate leaves to collapse into one
 * prefixed path with no position. The namespace test expects prefixes from the document element
 * wherever the navigator stands. The template test expects ModifyTemplateFile to rewrite the href
 * in place and to insert one when it is absent.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Xunit;

namespace InfoPathDebugger.Tests
{
    /// <summary>
    /// The path helpers that field registration and watch rows rest on, and the template pointing.
    /// </summary>
    public class XPathHelperTests
    {
        private static XPathNavigator Data()
        {
            XmlDocument data = new XmlDocument();
            // The two my:x siblings, one empty and one with text, set up the duplicate-leaf case.
            data.LoadXml("<my:f xmlns:my=\"urn:my\"><my:g><my:x/><my:x>2</my:x></my:g><my:y>1</my:y></my:f>");
            return data.CreateNavigator();
        }

        [Fact]
        public void LeafPathsAreQualifiedUniqueAndMatchEachFieldsPath()
        {
            XPathNavigator data = Data();

            // Both my:x leaves map to one path, and the paths come in document order.
            Assert.Equal(new[] { "/my:f/my:g/my:x", "/my:f/my:y" }, XPathHelper.GetDatasourceLeafNodesXPath(data));
            XmlNamespaceManager manager = new XmlNamespaceManager(data.NameTable);
            manager.AddNamespace("my", "urn:my");
            // Even the second my:x yields a path with no [2] predicate, matching the registered
            // field path.
            Assert.Equal("/my:f/my:g/my:x", XPathHelper.CreateXPathString(data.SelectSingleNode("//my:x[2]", manager)));
        }

        [Fact]
        public void NamespacesComeFromDocumentElementWhereverNavigatorStands()
        {
            XPathNavigator data = Data();
            // Using local-name() finds the leaf without a namespace manager.
            XPathNavigator leaf = data.SelectSingleNode("//*[local-name()='y']");

            Assert.Equal("urn:my", XPathHelper.RetrieveNamespaces(data)["my"]);
            Assert.Equal("urn:my", XPathHelper.RetrieveNamespaces(leaf)["my"]);
        }

        [Fact]
        public void TemplateHrefIsPointedAtXsnEachTimeAndInsertedWhereMissing()
        {
            string template = Path.GetTempFileName();
            File.WriteAllText(template, "<?mso-infoPathSolution href=\"file:///C:\\a.xsn\" ?><my:f/>");
            InfoPathFormHelper.ModifyTemplateFile(template, "/forms/b.xsn");
            // Repeating the same target checks that a rewritten href is replaced, not duplicated.
            InfoPathFormHelper.ModifyTemplateFile(template, "/forms/b.xsn");
            InfoPathFormHelper.ModifyTemplateFile(template, "/forms/c.xsn");
            Assert.Equal("<?mso-infoPathSolution href=\"/forms/c.xsn\" ?><my:f/>", File.ReadAllText(template));

            File.WriteAllText(template, "<?mso-infoPathSolution name=\"n\"?><my:f/>");
            InfoPathFormHelper.ModifyTemplateFile(template, "/forms/b.xsn");
            // The double space comes from the inserted href and its trailing space, followed by
            // the original space before name.
            Assert.Equal("<?mso-infoPathSolution href=\"/forms/b.xsn\"  name=\"n\"?><my:f/>", File.ReadAllText(template));
        }
    }
}
