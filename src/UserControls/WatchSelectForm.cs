using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Office.InfoPath;

namespace InfoPathDebugger.UserControls
{
    /// <summary>
    /// Lets the user pick the fields of the form's data sources to watch.
    /// </summary>
    public partial class WatchSelectForm : Form
    {
        public WatchSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The data sources whose fields are listed.
        /// </summary>
        public DataSourceCollection DataSourceCollection { get; set; }

        /// <summary>
        /// The ticked fields, named and with paths as the form's change events give them, so that
        /// the watch rows are found when those fields change.
        /// </summary>
        public List<FieldChangedListViewDataItem> SelectedFields
        {
            get
            {
                List<FieldChangedListViewDataItem> selectedFields = new List<FieldChangedListViewDataItem>();
                foreach (string path in clbFields.CheckedItems)
                {
                    selectedFields.Add(new FieldChangedListViewDataItem
                    {
                        Name = path.Substring(path.LastIndexOf('/') + 1),
                        Path = path
                    });
                }
                return selectedFields;
            }
        }

        /// <summary>
        /// List the leaf fields of all data sources; a path found in two data sources is listed once.
        /// </summary>
        public void Initialize()
        {
            clbFields.Items.Clear();
            foreach (DataSource dataSource in DataSourceCollection)
            {
                foreach (string path in XPathHelper.GetDatasourceLeafNodesXPath(dataSource.CreateNavigator()))
                {
                    if (!clbFields.Items.Contains(path))
                    {
                        clbFields.Items.Add(path);
                    }
                }
            }
        }
    }
}
