// Part of the stand-in for InfoPath's object model (see FormControl.cs): change events of the
// form's data, raised from the XmlDocument events of each data source.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Microsoft.Office.InfoPath
{
    public enum XmlOperation
    {
        None,
        ValueChange,
        Insert,
        Delete
    }

    public delegate void XmlChangedEventHandler(object sender, XmlEventArgs e);

    public class XmlEventArgs : EventArgs
    {
        internal XmlEventArgs(XPathNavigator site, string oldValue, string newValue, XmlOperation operation)
        {
            Site = site;
            OldValue = oldValue;
            NewValue = newValue;
            Operation = operation;
        }

        /// <summary>
        /// A navigator on the changed field.
        /// </summary>
        public XPathNavigator Site { get; private set; }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }

        public XmlOperation Operation { get; private set; }
    }

    public class EventManager
    {
        internal EventManager(DataSourceCollection dataSources)
        {
            XmlEvents = new XmlEvents(dataSources);
        }

        public XmlEvents XmlEvents { get; private set; }
    }

    /// <summary>
    /// In this stub XmlEvent has only the Changed event; InfoPath's XmlEvent also offers Changing
    /// and Validating, so handlers for those cannot be attached here.
    /// </summary>
    public class XmlEvent
    {
        private readonly string _xpath;

        internal XmlEvent(string xpath, string dataSourceName)
        {
            _xpath = xpath;
            DataSourceName = dataSourceName;
        }

        internal string DataSourceName { get; private set; }

        public event XmlChangedEventHandler Changed;

        /// <summary>
        /// Whether the xpath selects the element; its prefixes resolve to the namespaces declared on
        /// the document element.
        /// </summary>
        internal bool Selects(XmlElement element)
        {
            XPathNavigator navigator = element.OwnerDocument.CreateNavigator();
            XmlNamespaceManager manager = new XmlNamespaceManager(navigator.NameTable);
            foreach (KeyValuePair<string, string> pair in element.OwnerDocument.DocumentElement.CreateNavigator().GetNamespacesInScope(XmlNamespaceScope.ExcludeXml))
            {
                manager.AddNamespace(pair.Key, pair.Value);
            }

            foreach (XPathNavigator node in navigator.Select(_xpath, manager))
            {
                if (node.UnderlyingObject == element)
                {
                    return true;
                }
            }
            return false;
        }

        internal void Raise(XmlEventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }
        }
    }

    public class XmlEvents
    {
        private readonly Dictionary<string, XmlEvent> _events = new Dictionary<string, XmlEvent>();
        private string _oldValue;

        internal XmlEvents(DataSourceCollection dataSources)
        {
            foreach (DataSource dataSource in dataSources)
            {
                watch(dataSource);
            }
        }

        /// <summary>
        /// The event of the nodes that the xpath selects in the named data source.
        /// </summary>
        public XmlEvent this[string xpath, string dataSourceName]
        {
            get
            {
                string key = dataSourceName + "|" + xpath;
                XmlEvent xmlEvent;
                if (!_events.TryGetValue(key, out xmlEvent))
                {
                    xmlEvent = new XmlEvent(xpath, dataSourceName);
                    _events.Add(key, xmlEvent);
                }
                return xmlEvent;
            }
        }

        /// <summary>
        /// A change of the text in an element is a ValueChange of that element; an element
        /// inserted or deleted is an Insert or Delete of it and of each element below it.
        /// </summary>
        private void watch(DataSource dataSource)
        {
            XmlDocument document = dataSource.Document;
            document.NodeChanging += (sender, e) => remember(e.Node, e.Node.ParentNode);
            document.NodeInserting += (sender, e) => remember(e.Node, e.NewParent);
            document.NodeRemoving += (sender, e) =>
            {
                remember(e.Node, e.OldParent);
                // Raised before the removal, while the element still has its place in the data.
                raiseForSubtree(dataSource.Name, e.Node as XmlElement, XmlOperation.Delete);
            };
            document.NodeChanged += (sender, e) => raiseValueChange(dataSource.Name, e.Node, e.Node.ParentNode);
            document.NodeInserted += (sender, e) =>
            {
                raiseValueChange(dataSource.Name, e.Node, e.NewParent);
                raiseForSubtree(dataSource.Name, e.Node as XmlElement, XmlOperation.Insert);
            };
            document.NodeRemoved += (sender, e) => raiseValueChange(dataSource.Name, e.Node, e.OldParent);
        }

        private static XmlElement fieldOf(XmlNode node, XmlNode parent)
        {
            bool isText = node is XmlCharacterData && !(node is XmlComment);
            return isText ? parent as XmlElement : null;
        }

        private void remember(XmlNode node, XmlNode parent)
        {
            XmlElement field = fieldOf(node, parent);
            if (field != null)
            {
                _oldValue = field.InnerText;
            }
        }

        private void raiseValueChange(string dataSourceName, XmlNode node, XmlNode parent)
        {
            XmlElement field = fieldOf(node, parent);
            if (field != null)
            {
                raise(dataSourceName, field, new XmlEventArgs(field.CreateNavigator(), _oldValue, field.InnerText, XmlOperation.ValueChange));
            }
        }

        private void raiseForSubtree(string dataSourceName, XmlElement element, XmlOperation operation)
        {
            if (element == null)
            {
                return;
            }

            foreach (XmlElement field in element.SelectNodes("descendant-or-self::*"))
            {
                string value = field.InnerText;
                raise(dataSourceName, field, operation == XmlOperation.Insert
                    ? new XmlEventArgs(field.CreateNavigator(), string.Empty, value, operation)
                    : new XmlEventArgs(field.CreateNavigator(), value, string.Empty, operation));
            }
        }

        private void raise(string dataSourceName, XmlElement field, XmlEventArgs e)
        {
            foreach (XmlEvent xmlEvent in new List<XmlEvent>(_events.Values))
            {
                // Only events whose xpath selects the changed element itself are raised. A handler
                // bound to a group therefore hears nothing when a field below it changes. In
                // InfoPath, a change bubbles up to the events bound to the changed node's
                // ancestors as well.
                if (xmlEvent.DataSourceName == dataSourceName && xmlEvent.Selects(field))
                {
                    xmlEvent.Raise(e);
                }
            }
        }
    }
}
