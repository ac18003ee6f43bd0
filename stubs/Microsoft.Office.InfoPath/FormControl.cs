// Stand-in for InfoPath's form control (Microsoft.Office.InfoPath), an ActiveX host that only runs
// inside Microsoft Office on Windows. It renders no views, signs nothing and checks no trust: it
// unpacks the form template, loads its manifest and data, raises the change events of the data
// and shows the user role and the main data as read-only XML text.
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using CabLib;

namespace Microsoft.Office.InfoPath
{
    public class FormControl : UserControl, ISupportInitialize
    {
        private readonly TextBox _view = new TextBox();

        public FormControl()
        {
            _view.Multiline = true;
            _view.ReadOnly = true;
            _view.WordWrap = false;
            _view.ScrollBars = ScrollBars.Both;
            _view.Dock = DockStyle.Fill;
            Controls.Add(_view);
        }

        /// <summary>
        /// Kept as the designer sets it; the stand-in has no ActiveX state to use.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public event EventHandler InternalStartup;

        /// <summary>
        /// The open form, null while no form is open.
        /// </summary>
        public XmlForm XmlForm { get; private set; }

        public EventManager EventManager { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Starts a new form from the template's template.xml.
        /// </summary>
        public void NewFromFormTemplate(string xsnPath)
        {
            string templateFolder = unpack(xsnPath);
            start(xsnPath, templateFolder, Path.Combine(templateFolder, "template.xml"));
        }

        /// <summary>
        /// Opens a form data file with the template that its mso-infoPathSolution href names.
        /// </summary>
        public void Open(string xmlPath)
        {
            string data = File.ReadAllText(xmlPath);
            Match solution = Regex.Match(data, "<\\?mso-infoPathSolution[^>]*?\\shref=\"([^\"]*)\"");
            if (!solution.Success)
            {
                throw new ApplicationException(string.Format(
                    "'{0}' has no mso-infoPathSolution href that names its form template.", xmlPath));
            }

            string xsnPath = solution.Groups[1].Value;
            if (xsnPath.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                xsnPath = new Uri(xsnPath).LocalPath;
            }
            start(xmlPath, unpack(xsnPath), xmlPath);
        }

        /// <summary>
        /// Drops the open form and blanks the control.
        /// </summary>
        public void Close()
        {
            XmlForm = null;
            EventManager = null;
            _view.Text = string.Empty;
        }

        internal void Redraw()
        {
            if (XmlForm == null)
            {
                return;
            }

            StringWriter writer = new StringWriter();
            XmlForm.MainDataSource.Document.Save(writer);
            _view.Text = "User role: " + XmlForm.UserRole + Environment.NewLine + writer;
        }

        private void start(string uri, string templateFolder, string dataPath)
        {
            Close();

            XmlDocument data = new XmlDocument();
            data.Load(dataPath);
            XmlForm form = new XmlForm(this, uri, templateFolder, data);
            data.NodeChanged += (sender, e) => Redraw();
            data.NodeInserted += (sender, e) => Redraw();
            data.NodeRemoved += (sender, e) => Redraw();

            XmlForm = form;
            EventManager = new EventManager(form.DataSources);
            Redraw();

            if (InternalStartup != null)
            {
                InternalStartup(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unpacks the form template (a CAB file) into a new folder of InfoPath's form cache.
        /// </summary>
        private static string unpack(string xsnPath)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Microsoft", "InfoPath", "FormCache2", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            new Extract().ExtractFile(xsnPath, folder);
            return folder;
        }
    }
}
