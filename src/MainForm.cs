/*
 * Hosts an InfoPath FormControl for watching a form while it runs. Each open command closes any
 * loaded form, lets the user pick a file, and passes it to an IFormOpenProvider. It then points
 * the monitor control at the new form's data sources. When the control raises InternalStartup, the
 * form subscribes to changes on every leaf field of every data source, fills the role list from
 * the manifest, applies the initial role and runs the onLoad rule set. Each later field change
 * becomes a row in both monitor lists. The role list, Change Value and Save As act on the loaded
 * XmlForm and skip their work when none is loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml;
using System.IO;
using System.Text;
using System.Security.Permissions;

using Microsoft.Office.InfoPath;

using CabLib;

using InfoPathDebugger.UserControls;
using InfoPathDebugger.RuleManager;
using System.Xml.Linq;

namespace InfoPathDebugger
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Construct the MainForm object and bind the event.
        /// </summary>
        public MainForm()
        {
            // InitializeComponent creates InfoPathFormControl, so the startup handler can only be
            // attached after it.
            InitializeComponent();

            // All per-form setup (change handlers, roles, onLoad rules) happens in this handler,
            // once for each form the control starts.
            InfoPathFormControl.InternalStartup += InfoPathFormControl_InternalStartup;
        }

        private void InfoPathFormControl_InternalStartup(object sender, EventArgs e)
        {
            FormControl formControl = (FormControl)sender;
            XmlEvents xmlEvents = formControl.EventManager.XmlEvents;

            DataSourceCollection allDataSources = formControl.XmlForm.DataSources;
            foreach (DataSource dataSource in allDataSources)
            {
                XPathNavigator sourceNav = dataSource.CreateNavigator();
                // Do not register all intermediate nodes of data sources, only register leaf nodes.
                List<string> leafNodesXPath = XPathHelper.GetDatasourceLeafNodesXPath(sourceNav);

                // Bind the XmlChanged event to listen on the data source field changes.
                foreach (string singleNodexPath in leafNodesXPath)
                {
                    // The XmlEvents indexer takes the leaf XPath together with the data source
                    // name, so each path is resolved in its own data source.
                    xmlEvents[singleNodexPath, dataSource.Name].Changed += DataField_Changed;
                }
            }

            // The list is cleared first so roles from a previously loaded form do not remain
            // selectable.
            List<string> roles = getRolesFromInfoPathForm(formControl.XmlForm.Template.Manifest);
            // Only the roles of the form that is starting are listed.
            cbUserRole.Items.Clear();
            foreach (string role in roles)
            {
                cbUserRole.Items.Add(role);
            }
            // Both items start disabled in the designer and are enabled only once a form has
            // started.
            changeValueCToolStripMenuItem.Enabled = true;
            saveAsMenuItem.Enabled = true;

            // The role is applied before the rules run because executeOnLoadRules copies
            // XmlForm.UserRole into the RuleManager.
            setInitialRole();

            executeOnLoadRules();
        }

        private void setInitialRole()
        {
            // The typed role is applied only if it exactly matches a role listed for this form;
            // otherwise the form keeps its current role. Either way the combo box is then set to
            // the role in effect, which can raise SelectedIndexChanged and so reapply that role
            // and refresh the view.
            string role = tbInitialRole.Text;
            if (cbUserRole.Items.Contains(role))
            {
                InfoPathFormControl.XmlForm.UserRole = role;
            }
            cbUserRole.SelectedItem = InfoPathFormControl.XmlForm.UserRole;
        }

        private void executeOnLoadRules()
        {
            // A new RuleManager is built for each load, wired to this form's data sources, data
            // connections and current role.
            RuleManager.RuleManager ruleManager = new RuleManager.RuleManager();
            ruleManager.MainDataSource = InfoPathFormControl.XmlForm.MainDataSource;
            ruleManager.AllDataSource = InfoPathFormControl.XmlForm.DataSources;
            ruleManager.DataConnections = InfoPathFormControl.XmlForm.DataConnections;
            ruleManager.Role = InfoPathFormControl.XmlForm.UserRole;
            ruleManager.AssignmentActionExecutor = new AssignmentActionExecutor();
            ruleManager.QueryActionExecutor = new QueryActionExecutor();

            XPathNavigator onLoadRuleSetNode = findOnLoadRuleSetNode(InfoPathFormControl.XmlForm.Template.Manifest);
            // MoveToChild moves onto the first element child of the rule set, and the loop then
            // walks its element siblings, so each child element is executed in document order.
            // With no rule set or no children, nothing runs.
            if (onLoadRuleSetNode != null && onLoadRuleSetNode.MoveToChild(XPathNodeType.Element))
            {
                do
                {
                    try
                    {
                        ruleManager.ExecuteRule(onLoadRuleSetNode);
                    }
                    catch (Exception exception)
                    {
                        // A failing rule only reports its message; the remaining rules still run.
                        MessageBox.Show(exception.Message);
                    }
                }
                while (onLoadRuleSetNode.MoveToNext(XPathNodeType.Element));
            }
        }

        private XPathNavigator findOnLoadRuleSetNode(XPathNavigator manifestNavigator)
        {
            XPathNavigator onLoadRuleSetNode = null;

            IDictionary<string, string> namespaces = XPathHelper.RetrieveNamespaces(manifestNavigator);
            XmlNamespaceManager manager = new XmlNamespaceManager(manifestNavigator.NameTable);
            // The indexer throws KeyNotFoundException if the manifest declares no xsf prefix.
            manager.AddNamespace("xsf", namespaces["xsf"]);

            XPathNavigator onLoadNodeNavigator = manifestNavigator.SelectSingleNode("//xsf:onLoad", manager);
            if (onLoadNodeNavigator != null && onLoadNodeNavigator.MoveToChild(XPathNodeType.Element))
            {
                // The rule set name comes from the first element child of xsf:onLoad, not from
                // onLoad itself. If onLoad is missing or has no element child, null is returned.
                string ruleSetName = onLoadNodeNavigator.GetAttribute("ruleSet", string.Empty);
                XPathNodeIterator ruleSetIterator = manifestNavigator.Select("//xsf:xDocumentClass/xsf:ruleSets/xsf:ruleSet", manager);
                while (ruleSetIterator.MoveNext())
                {
                    // Names are compared exactly and case-sensitively, and the first matching rule
                    // set is used.
                    if (ruleSetIterator.Current.GetAttribute("name", string.Empty).Equals(ruleSetName))
                    {
                        onLoadRuleSetNode = ruleSetIterator.Current;
                        break;
                    }
                }
            }
            return onLoadRuleSetNode;
        }

        /// <summary>
        /// Event handler of XmlChanged of all data fields, will fired when the data filed value changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataField_Changed(object sender, XmlEventArgs e)
        {
            // e.Site is the changed node; its path, old and new values and the operation are
            // packed into one item that feeds both the change list and the watch list.
            string path = XPathHelper.CreateXPathString(e.Site);

            FieldChangedListViewDataItem dataItemChanged = createFieldChangedListViewDataItem(
                e.Site.Name,
                path,
                e.OldValue,
                e.NewValue,
                e.Operation.ToString(),
                DateTime.Now);

            monitorControl.UpdateFieldsChangedListView(dataItemChanged);
            monitorControl.UpdateWatchListView(dataItemChanged);
        }

        /// <summary>
        /// Open the InfoPath form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openInfoPathFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            popupOpenFileDialog(new FormOpenProvider.NormalFormOpenProvider());
        }

        private void toolStripMenuForceOpenInfoPathForm_Click(object sender, EventArgs e)
        {
            popupOpenFileDialog(new FormOpenProvider.ForceFormOpenProvider());
        }

        private void toolStripMenuOpenFormData_Click(object sender, EventArgs e)
        {
            // Same flow as the template commands but filtered to .xml data files instead of the
            // default .xsn filter.
            popupOpenFileDialog(new FormOpenProvider.FormDataOpenProvider(), "InfoPath files (*.xml)|*.xml|All files (*.*)|*.*");
        }

        private void exitXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }


        private void cbUserRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            // XmlForm is null here once the open dialog has closed the form and no new form loaded.
            if (InfoPathFormControl.XmlForm != null)
            {
                InfoPathFormControl.XmlForm.UserRole = cbUserRole.SelectedItem.ToString();
                InfoPathFormControl.XmlForm.CurrentView.ForceUpdate();
            }

            
        }

        private void changeValueCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (InfoPathFormControl.XmlForm != null)
            {
                ChangeValueForm cvf = new ChangeValueForm(InfoPathFormControl.XmlForm.DataSources);
                cvf.ShowDialog(this);
            }
        }

        /// <summary>
        /// Load the specific InfoPath form.
        /// </summary>
        /// <param name="formPath"></param>
        private void loadInfoPathForm(string formPath, FormOpenProvider.IFormOpenProvider formOpenProvider)
        {
            try
            {
                // The provider decides how the file is opened; the normal one closes the form,
                // clears the cache and starts a new form from the template.
                formOpenProvider.Open(InfoPathFormControl, formPath);
            }
            catch (IOException exception)
            {
                // A file-in-use message gets the restart advice appended below it; any other
                // IOException is shown as is.
                if (exception.Message.Contains("The process cannot access the file"))
                {
                    string messageString = "Please restart InfoPath debugger.";
                    messageString = exception.Message + Environment.NewLine + Environment.NewLine + messageString;
                    MessageBox.Show(messageString);
                }
                else
                {
                    MessageBox.Show(exception.Message);
                }
            }
            catch (Exception exception)
            {
                // This catch must follow the IOException one, since a more specific catch cannot
                // come after Exception. Untrusted-publisher errors get step-by-step instructions
                // appended.
                string messageString = exception.Message;
                if (messageString.Contains("The signature on this form is not from a trusted publisher"))
                {
                    StringBuilder sb = new StringBuilder(messageString);
                    sb.Append("\r\n");
                    sb.Append("\r\n");
                    sb.Append("Follow the steps to fix this issue:\r\n\r\n");
                    sb.Append("1. Open the form in design mode.\r\n");
                    sb.Append("2. Tools -> Form Options -> Security and Trust -> Create Certificate.\r\n");
                    sb.Append("3. Close the form. Double click the form to open it. There'll be a dialog to say:\r\n");
                    sb.Append("'Warning: This publisher has not been authenticated and therefore could be imitated.' Click\r\n");
                    sb.Append("'Trust all documents from this publisher'.\r\n");
                    sb.Append("4. Use InfoPath Debugger to open the form again.");
                    messageString = sb.ToString();
                }
                MessageBox.Show(messageString);
            }

            // This runs whether or not Open threw; if no form is loaded, the monitor keeps its
            // previous data source collection.
            if (InfoPathFormControl.XmlForm != null)
            {
                monitorControl.DataSourceCollection = InfoPathFormControl.XmlForm.DataSources;
            }
        }

        /// <summary>
        /// Clear all the monitor controls.
        /// </summary>
        private void clearMonitorControl()
        {
            monitorControl.Clear();
        }

        /// <summary>
        /// Create a field changed list view data item.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="operation"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private FieldChangedListViewDataItem createFieldChangedListViewDataItem(
            string name,
            string path,
            string oldValue,
            string newValue,
            string operation,
            DateTime time
            )
        {
            // Time is stored as text in the current culture's long time format, e.g. 3:05:17 PM.
            FieldChangedListViewDataItem dataItem = new FieldChangedListViewDataItem
            {
                Name = name,
                Path = path,
                OldValue = oldValue,
                NewValue = newValue,
                Operation = operation,
                Time = time.ToLongTimeString()
            };

            return dataItem;
        }

        private void popupOpenFileDialog(FormOpenProvider.IFormOpenProvider openProvider)
        {
            // Template commands default to .xsn files.
            popupOpenFileDialog(openProvider, "InfoPath files (*.xsn)|*.xsn|All files (*.*)|*.*");
        }

        private void popupOpenFileDialog(FormOpenProvider.IFormOpenProvider openProvider, string filterString)
        {
            if (InfoPathFormControl.XmlForm != null)
            {
                // The form is closed before the dialog appears, so cancelling leaves no form
                // loaded; this is the null case the role handler and menu handlers check for.
                InfoPathFormControl.XmlForm.Close();
                GC.Collect();
            }

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = filterString;
            fileDialog.Multiselect = false;
            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                // The monitor is cleared only when a file was chosen, so earlier rows are gone
                // before the new form's changes arrive.
                clearMonitorControl();

                loadInfoPathForm(fileDialog.FileName, openProvider);

                // The role list is enabled even when loading failed.
                cbUserRole.Enabled = true;

            }
        }

        private List<string> getRolesFromInfoPathForm(XPathNavigator manifestNav)
        {
            // A clone is used so the caller's manifest navigator is not moved.
            XPathNavigator navigator = manifestNav.Clone();
            List<string> userRoles = new List<string>();

            // Register namespaces
            navigator.MoveToFollowing(XPathNodeType.Element);
            // Namespaces are read at the first element. The indexer throws if no xsf prefix is in
            // scope.
            IDictionary<string, string> namespaces = navigator.GetNamespacesInScope(XmlNamespaceScope.All);
            XNamespace xsfNamespace = XNamespace.Get(namespaces["xsf"]);

            // navigate to the node "roles"
            navigator.MoveTo(manifestNav);
            // Navigation restarts from manifestNav's position, and roles must be a direct child in
            // the xsf namespace.
            bool hasSingleChildNamedRoles = navigator.MoveToChild("roles", xsfNamespace.NamespaceName);

            if (hasSingleChildNamedRoles && navigator.MoveToChild(XPathNodeType.Element))
            {
                do
                {
                    // GetAttribute returns an empty string when an element has no name attribute,
                    // so such a role is added as "".
                    string role = navigator.GetAttribute("name", string.Empty);

                    userRoles.Add(role);
                }
                while (navigator.MoveToNext(XPathNodeType.Element) && navigator.LocalName.Equals("role"));
            }

            return userRoles;
        }

        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            if (InfoPathFormControl.XmlForm != null)
            {
                string initFolder = InfoPathFormControl.XmlForm.Uri;
                // The folder is everything before the last backslash of the form's Uri, e.g.
                // C:\forms\a.xml gives C:\forms; with no backslash the whole Uri is used.
                int index = initFolder.LastIndexOf("\\");
                if (index != -1)
                {
                    initFolder = initFolder.Remove(index);
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = initFolder;
                saveFileDialog.Filter = "InfoPath Data File (*.xml)|*.xml";
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    try
                    {
                        // A failed save only shows the error; the form stays loaded and unchanged.
                        InfoPathFormControl.XmlForm.SaveAs(saveFileDialog.FileName);
                        MessageBox.Show("Save completed.", "Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                }
            }
        }
    }
}
