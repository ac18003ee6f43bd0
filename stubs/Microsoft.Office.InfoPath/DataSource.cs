// Part of the stand-in for InfoPath's object model (see FormControl.cs): the form's data sources
// and the data connections that fill the secondary ones from XML files of the template.
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Microsoft.Office.InfoPath
{
    public class DataSource
    {
        internal DataSource(string name, XmlDocument document)
        {
            Name = name;
            Document = document;
        }

        /// <summary>
        /// The manifest's name of the data source; "" for the main data source.
        /// </summary>
        public string Name { get; private set; }

        internal XmlDocument Document { get; private set; }

        /// <summary>
        /// An editable navigator over the live data.
        /// </summary>
        public XPathNavigator CreateNavigator()
        {
            return Document.CreateNavigator();
        }
    }

    public class DataSourceCollection : IEnumerable
    {
        private readonly List<DataSource> _dataSources = new List<DataSource>();

        public DataSource this[string name]
        {
            get { return _dataSources.Find(dataSource => dataSource.Name == name); }
        }

        internal void Add(DataSource dataSource)
        {
            _dataSources.Add(dataSource);
        }

        public IEnumerator GetEnumerator()
        {
            return _dataSources.GetEnumerator();
        }
    }

    public class DataConnection
    {
        private readonly DataSource _dataSource;
        private readonly string _fileUrl;

        internal DataConnection(DataSource dataSource, string fileUrl)
        {
            _dataSource = dataSource;
            _fileUrl = fileUrl;
        }

        /// <summary>
        /// Named as the data source that it fills.
        /// </summary>
        internal string Name
        {
            get { return _dataSource.Name; }
        }

        /// <summary>
        /// Reloads the data source from its file; the data source's change events see the old
        /// data deleted and the new data inserted.
        /// </summary>
        public void Execute()
        {
            XmlDocument loaded = new XmlDocument();
            loaded.Load(_fileUrl);

            XmlDocument document = _dataSource.Document;
            XmlNode root = document.ImportNode(loaded.DocumentElement, true);
            if (document.DocumentElement == null)
            {
                document.AppendChild(root);
            }
            else
            {
                document.ReplaceChild(root, document.DocumentElement);
            }
        }
    }

    public class DataConnectionCollection
    {
        private readonly List<DataConnection> _connections = new List<DataConnection>();

        /// <summary>
        /// The connection of that name, or null when the form has none.
        /// </summary>
        public DataConnection this[string name]
        {
            get { return _connections.Find(connection => connection.Name == name); }
        }

        internal void Add(DataConnection connection)
        {
            _connections.Add(connection);
        }
    }
}
