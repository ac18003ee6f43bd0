// Part of the stand-in for InfoPath's object model (see FormControl.cs): the open form, built from
// the template's .xsf manifest and the form's data.
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace Microsoft.Office.InfoPath
{
    public class XmlForm
    {
        private readonly FormControl _formControl;

        internal XmlForm(FormControl formControl, string uri, string templateFolder, XmlDocument mainData)
        {
            _formControl = formControl;
            Uri = uri;

            string[] manifestFiles = Directory.GetFiles(templateFolder, "*.xsf");
            if (manifestFiles.Length == 0)
            {
                throw new ApplicationException(string.Format("The form template of '{0}' holds no .xsf manifest.", uri));
            }
            XmlDocument manifest = new XmlDocument();
            manifest.Load(manifestFiles[0]);
            XmlNamespaceManager manager = new XmlNamespaceManager(manifest.NameTable);
            manager.AddNamespace("xsf", manifest.DocumentElement.NamespaceURI);

            Template = new FormTemplate(manifest.DocumentElement.CreateNavigator());
            CurrentView = new FormView(formControl);
            XmlNode initialRole = manifest.DocumentElement.SelectSingleNode("xsf:roles/@initialRole", manager);
            UserRole = initialRole == null ? null : initialRole.Value;

            MainDataSource = new DataSource(string.Empty, mainData);
            DataSources = new DataSourceCollection();
            DataSources.Add(MainDataSource);
            DataConnections = new DataConnectionCollection();
            // Only data objects with an xmlFileAdapter get a data source and connection; InfoPath
            // also builds them for its other adapter kinds, such as web service and database
            // adapters.
            foreach (XmlElement dataObject in manifest.SelectNodes("//xsf:dataObject", manager))
            {
                XmlElement adapter = (XmlElement)dataObject.SelectSingleNode(".//xsf:xmlFileAdapter", manager);
                if (adapter == null)
                {
                    continue;
                }

                DataSource dataSource = new DataSource(dataObject.GetAttribute("name"), new XmlDocument());
                DataConnection connection = new DataConnection(dataSource,
                    Path.Combine(templateFolder, adapter.GetAttribute("fileUrl")));
                DataSources.Add(dataSource);
                DataConnections.Add(connection);
                if (dataObject.GetAttribute("initOnLoad") == "yes")
                {
                    connection.Execute();
                }
            }
        }

        public DataSourceCollection DataSources { get; private set; }

        public DataSource MainDataSource { get; private set; }

        public DataConnectionCollection DataConnections { get; private set; }

        public FormTemplate Template { get; private set; }

        public FormView CurrentView { get; private set; }

        public string UserRole { get; set; }

        /// <summary>
        /// The opened file, and after SaveAs the file saved to.
        /// </summary>
        public string Uri { get; private set; }

        /// <summary>
        /// Writes the main data, processing instructions included.
        /// </summary>
        public void SaveAs(string path)
        {
            MainDataSource.Document.Save(path);
            Uri = path;
        }

        public void Close()
        {
            _formControl.Close();
        }
    }

    public class FormTemplate
    {
        internal FormTemplate(XPathNavigator manifest)
        {
            Manifest = manifest;
        }

        /// <summary>
        /// A navigator on the manifest's document element, xsf:xDocumentClass.
        /// </summary>
        public XPathNavigator Manifest { get; private set; }
    }

    /// <summary>
    /// The form's current view; named so that it does not clash with System.Windows.Forms.View.
    /// </summary>
    public class FormView
    {
        private readonly FormControl _formControl;

        internal FormView(FormControl formControl)
        {
            _formControl = formControl;
        }

        public void ForceUpdate()
        {
            _formControl.Redraw();
        }
    }
}
