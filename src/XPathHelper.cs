using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace InfoPathDebugger
{
    /// <summary>
    /// XPath helpers over the navigators of InfoPath data sources and manifests.
    /// </summary>
    public static class XPathHelper
    {
        /// <summary>
        /// Get the absolute paths of the leaf elements of a data source, each path once.
        /// </summary>
        /// <param name="dataSourceNav"></param>
        /// <returns></returns>
        public static List<string> GetDatasourceLeafNodesXPath(XPathNavigator dataSourceNav)
        {
            List<string> leafNodesXPath = new List<string>();

            XPathNodeIterator iterator = dataSourceNav.Select("//*");
            while (iterator.MoveNext())
            {
                // A leaf has no child elements; repeated elements give the same path.
                if (!iterator.Current.Clone().MoveToChild(XPathNodeType.Element))
                {
                    string path = CreateXPathString(iterator.Current);
                    if (!leafNodesXPath.Contains(path))
                    {
                        leafNodesXPath.Add(path);
                    }
                }
            }

            return leafNodesXPath;
        }

        /// <summary>
        /// Create the absolute path of the node, e.g. "/my:myFields/my:group/my:field", with
        /// qualified names and no positions.
        /// </summary>
        /// <param name="nodeNav"></param>
        /// <returns></returns>
        public static string CreateXPathString(XPathNavigator nodeNav)
        {
            XPathNavigator navigator = nodeNav.Clone();
            string path = string.Empty;
            while (navigator.NodeType != XPathNodeType.Root)
            {
                path = "/" + navigator.Name + path;
                if (!navigator.MoveToParent())
                {
                    break;
                }
            }

            return path;
        }

        /// <summary>
        /// Retrieve the namespaces in scope on the document element. Key: prefix; Value: namespace.
        /// </summary>
        /// <param name="navigator"></param>
        /// <returns></returns>
        public static IDictionary<string, string> RetrieveNamespaces(XPathNavigator navigator)
        {
            XPathNavigator documentElement = navigator.Clone();
            documentElement.MoveToRoot();
            documentElement.MoveToChild(XPathNodeType.Element);

            return documentElement.GetNamespacesInScope(XmlNamespaceScope.ExcludeXml);
        }

        /// <summary>
        /// Set the value of the first node of the xpath. Returns false when no node matches.
        /// </summary>
        public static bool SetNodeValue(XPathNavigator dataSourceNav, string xpath, string value, string prefix)
        {
            XPathNavigator node = selectSingleNode(dataSourceNav, xpath, prefix);
            if (node == null)
            {
                return false;
            }

            node.SetValue(value);
            return true;
        }

        /// <summary>
        /// Get the value of the first node of the xpath, or null when no node matches.
        /// </summary>
        public static string GetNodeValue(XPathNavigator dataSourceNav, string xpath, string prefix)
        {
            XPathNavigator node = selectSingleNode(dataSourceNav, xpath, prefix);
            return node == null ? null : node.Value;
        }

        /// <summary>
        /// Select with the prefix bound to the namespace that the data source declares for it.
        /// </summary>
        private static XPathNavigator selectSingleNode(XPathNavigator dataSourceNav, string xpath, string prefix)
        {
            XmlNamespaceManager manager = new XmlNamespaceManager(dataSourceNav.NameTable);
            manager.AddNamespace(prefix, RetrieveNamespaces(dataSourceNav)[prefix]);

            return dataSourceNav.SelectSingleNode(xpath, manager);
        }
    }
}
