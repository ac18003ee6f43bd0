using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

using Microsoft.Office.InfoPath;

namespace InfoPathDebugger
{
    /// <summary>
    /// Sets a new value to a field of any data source of the form.
    /// </summary>
    public partial class ChangeValueForm : Form
    {
        private readonly List<DataSource> _dataSources = new List<DataSource>();

        public ChangeValueForm(DataSourceCollection dataSources)
        {
            InitializeComponent();

            foreach (DataSource dataSource in dataSources)
            {
                // The main data source has no name.
                _dataSources.Add(dataSource);
                cbDataSource.Items.Add(string.IsNullOrEmpty(dataSource.Name) ? "(Main)" : dataSource.Name);
            }
            if (cbDataSource.Items.Count > 0)
            {
                cbDataSource.SelectedIndex = 0;
            }
        }

        private void cbDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbField.Items.Clear();
            tbCurrentValue.Text = string.Empty;

            XPathNavigator sourceNav = _dataSources[cbDataSource.SelectedIndex].CreateNavigator();
            foreach (string path in XPathHelper.GetDatasourceLeafNodesXPath(sourceNav))
            {
                cbField.Items.Add(path);
            }
        }

        private void cbField_SelectedIndexChanged(object sender, EventArgs e)
        {
            XPathNavigator field = selectField();
            tbCurrentValue.Text = field == null ? string.Empty : field.Value;
        }

        /// <summary>
        /// The value is set through the data source's navigator, so the form raises its change
        /// events as for any other change.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            XPathNavigator field = selectField();
            if (field != null)
            {
                field.SetValue(tbNewValue.Text);
                tbCurrentValue.Text = field.Value;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The first node of the chosen field's path, or null when no field is chosen.
        /// </summary>
        private XPathNavigator selectField()
        {
            if (cbField.SelectedItem == null)
            {
                return null;
            }

            XPathNavigator sourceNav = _dataSources[cbDataSource.SelectedIndex].CreateNavigator();
            XmlNamespaceManager manager = new XmlNamespaceManager(sourceNav.NameTable);
            foreach (KeyValuePair<string, string> ns in XPathHelper.RetrieveNamespaces(sourceNav))
            {
                manager.AddNamespace(ns.Key, ns.Value);
            }

            return sourceNav.SelectSingleNode(cbField.SelectedItem.ToString(), manager);
        }
    }
}
