/*
 * Shows two six-column ListViews: a log of field changes, with each new entry inserted at the top,
 * and a watch list of fields picked in WatchSelectForm, whose rows are updated in place when a
 * change with the same path arrives. Setting DataSourceCollection to a non-null value enables the
 * Clear and Add buttons, and Add hands that collection to the dialog, so it must be assigned
 * first. A right-click stores the clicked watch row index or the clicked change-log cell text in
 * fields that the context menu handlers read later, with -1 or an empty string meaning nothing is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.InfoPath;

namespace InfoPathDebugger.UserControls
{
    /// <summary>
    /// Display field changed information.
    /// </summary>
    public partial class MonitorControl : UserControl
    {
        private DataSourceCollection _dsCollection;
        /// <summary>
        /// Index into lstWatch.Items from the last right-click on a row, or -1 for none; it is
        /// reset whenever rows are cleared, removed or inserted, because those shift or invalidate
        /// it.
        /// </summary>
        private int _currentWatchListViewSelectedItemIndex = -1;
        /// <summary>
        /// Text of the single change-log cell last right-clicked; Copy reads it, and an empty
        /// string means there is nothing to copy.
        /// </summary>
        private string _currentChangeListViewSelectItemText = string.Empty;

        #region constructor

        public MonitorControl()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates the two ListViews these calls
            // configure.
            initializeFieldsChangedListView();
            initializeWatchListView();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The data sources of current InfoPath form.
        /// </summary>
        public DataSourceCollection DataSourceCollection
        {
            get
            {
                return _dsCollection;
            }
            set
            {
                // execute 'add watch' only when _dsCollection object is valid.
                bool enabled = value != null;
                btnClearFieldsChangedListView.Enabled = enabled;
                btnClearWatchListView.Enabled = enabled;
                btnAddNewField.Enabled = enabled;

                _dsCollection = value;
            }
        }

        #endregion

        /// <summary>
        /// Resets the watch index, but not the stored change-log text or the button states.
        /// </summary>
        public void Clear()
        {
            this.lstWatch.Items.Clear();
            this._currentWatchListViewSelectedItemIndex = -1;
            this.lstChangedFields.Items.Clear();
        }

        /// <summary>
        /// Update the ListView which contains all fields changed information.
        /// </summary>
        /// <param name="dataItem"></param>
        public void UpdateFieldsChangedListView(FieldChangedListViewDataItem dataItem)
        {
            this.insertItemToListView(this.lstChangedFields, dataItem);
        }

        /// <summary>
        /// Update the ListView which contains all watching fields changed information.
        /// </summary>
        /// <param name="dataItem"></param>
        public void UpdateWatchListView(FieldChangedListViewDataItem dataItem)
        {
            // Matches on the Path sub-item at index 1, so every watched row with that path is
            // updated, not just the first; a change with no matching row adds nothing.
            foreach (ListViewItem item in this.lstWatch.Items)
            {
                ListViewItem.ListViewSubItem pathItem = item.SubItems[1];
                if (string.Compare(pathItem.Text, dataItem.Path) == 0)
                {
                    item.SubItems[2].Text = dataItem.OldValue;
                    item.SubItems[3].Text = dataItem.NewValue;
                    item.SubItems[4].Text = dataItem.Operation;
                    item.SubItems[5].Text = dataItem.Time;
                    // Red marks a row as changed until "Clear Change" sets it back to black.
                    item.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Insert a item at the top of a ListView.
        /// </summary>
        /// <param name="dataItem"></param>
        private void insertItemToListView(ListView listView, FieldChangedListViewDataItem dataItem)
        {
            // Sub-item order is Name, Path, Old Value, New Value, Operation, Time, matching the
            // columns in initializeView; UpdateWatchListView and
            // clearChangeToolStripMenuItem_Click rely on indexes 1 to 5.
            ListViewItem listViewItem = new ListViewItem(dataItem.Name);
            listViewItem.SubItems.Add(dataItem.Path);
            listViewItem.SubItems.Add(dataItem.OldValue);
            listViewItem.SubItems.Add(dataItem.NewValue);
            listViewItem.SubItems.Add(dataItem.Operation);
            listViewItem.SubItems.Add(dataItem.Time);
            
            // Inserting at 0 keeps the newest entry first, and it moves every existing row down by
            // one, e.g. row 2 becomes row 3.
            listView.Items.Insert(0, listViewItem);
        }

        #region private methods

        /// <summary>
        /// Initialize the ListView which contains all filds changed information.
        /// </summary>
        private void initializeFieldsChangedListView()
        { 
            initializeView(lstChangedFields);
        }

        /// <summary>
        /// Initialize the ListView which contains the watching field changed information.
        /// </summary>
        private void initializeWatchListView()
        { 
            initializeView(lstWatch);
        }

        private void initializeView(ListView listView)
        {
            listView.GridLines = true;
            listView.ShowItemToolTips = true;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.Sorting = SortOrder.None;


            // Column order must match the sub-item order built in insertItemToListView.
            listView.Columns.Add("Name", 80);
            listView.Columns.Add("Path", 200);
            listView.Columns.Add("Old Value", 100);
            listView.Columns.Add("New Value", 100);
            listView.Columns.Add("Operation", 100);
            listView.Columns.Add("Time", 100);
        }

        #endregion

        #region ui handlers

        private void btnClearFieldsChangedListView_Click(object sender, EventArgs e)
        {
            lstChangedFields.Items.Clear();
        }

        private void btnAddNewField_Click(object sender, EventArgs e)
        {
            WatchSelectForm dlg = new WatchSelectForm();
            dlg.DataSourceCollection = _dsCollection;
            dlg.Initialize();

            // A cancelled dialog leaves the watch list and the stored index unchanged.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                List<FieldChangedListViewDataItem> selection = dlg.SelectedFields;
                foreach (FieldChangedListViewDataItem field in selection)
                {
                    insertItemToListView(lstWatch, field);
                }
                // The new rows at the top shift the index of the last right-clicked row.
                _currentWatchListViewSelectedItemIndex = -1;
            }
        }

        /// <summary>
        /// remove all the fields in the watching listview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearWatchListView_Click(object sender, EventArgs e)
        {
            this.lstWatch.Items.Clear();
            this._currentWatchListViewSelectedItemIndex = -1;
        }


        private void lstWatch_MouseClick(object sender, MouseEventArgs e)
        {
            // Reset first, so a left-click, or a right-click on empty space, leaves no row
            // selected for Remove or Clear Change.
            this._currentWatchListViewSelectedItemIndex = -1;

            if (e.Button == MouseButtons.Right)
            {
                conMenuWatchListView.Show(lstWatch, e.Location);
                ListViewHitTestInfo info = lstWatch.HitTest(e.Location);
                if (info.Item != null)
                {
                    _currentWatchListViewSelectedItemIndex = info.Item.Index;
                }
            }
        }

        private void lstChangedFields_MouseClick(object sender, MouseEventArgs e)
        {
            this._currentChangeListViewSelectItemText = string.Empty;

            if (e.Button == MouseButtons.Right)
            {
                conMenuChangeListView.Show(lstChangedFields, e.Location);
                ListViewHitTestInfo info = lstChangedFields.HitTest(e.Location);
                // SubItem is the single cell under the cursor, so Copy takes one column's text;
                // right-clicking the Path cell copies only the path.
                if (info.SubItem != null)
                {
                    this._currentChangeListViewSelectItemText = info.SubItem.Text;
                }
            }
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentWatchListViewSelectedItemIndex != -1)
            {
                // The index is from the last right click on a row.
                lstWatch.Items.RemoveAt(_currentWatchListViewSelectedItemIndex);
                // The removed row's index must not be used again.
                _currentWatchListViewSelectedItemIndex = -1;
            }
        }

        private void clearChangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentWatchListViewSelectedItemIndex != -1)
            {
                // Keeps Name and Path at indexes 0 and 1, so the row still matches later changes
                // by path; only the change details are blanked.
                ListViewItem item = lstWatch.Items[_currentWatchListViewSelectedItemIndex];
                item.SubItems[2].Text = string.Empty;
                item.SubItems[3].Text = string.Empty;
                item.SubItems[4].Text = string.Empty;
                item.SubItems[5].Text = string.Empty;

                item.ForeColor = Color.Black;
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects empty text, and an empty value also means the last
            // right-click did not hit a cell.
            if (!string.IsNullOrEmpty(_currentChangeListViewSelectItemText))
            {
                Clipboard.SetText(_currentChangeListViewSelectItemText);
            }
        }

        #endregion
    }
}
