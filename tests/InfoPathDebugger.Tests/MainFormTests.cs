/*
 * Tests of the debugger's main window that drive MainForm through its menu items, buttons and
 * handlers, then check the FormControl's XmlForm, its main data and the rows of the monitor's
 * change and watch lists. The private helpers fetch the form's FormControl and MonitorControl,
 * read main-data fields under the my prefix, and flatten each list row into one pipe-joined string
 * so whole rows compare as text. Most tests open a packed sample template first, and the on-load
 * rules of that sample are expected to report MissingFieldMessage. Each test disposes its form
 * with using, except the last, which expects Exit to dispose it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.Office.InfoPath;
using InfoPathDebugger.FormOpenProvider;
using InfoPathDebugger.UserControls;
using Xunit;

namespace InfoPathDebugger.Tests
{
    /// <summary>
    /// The jobs of the main window, started from its menus, buttons and handlers.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// The text expected when an on-load rule of the sample assigns 'x' to the absent
        /// my:missing; it matches the message that RuleManagerTests.AssignmentToMissingFieldThrows
        /// expects from RuleManager itself.
        /// </summary>
        private const string MissingFieldMessage = "Failed to set value 'x' to 'my:missing'";

        private static FormControl Control(MainForm form)
        {
            return Ui.Get<FormControl>(form, "InfoPathFormControl");
        }

        private static MonitorControl Monitor(MainForm form)
        {
            return Ui.Get<MonitorControl>(form, "monitorControl");
        }

        /// <summary>
        /// Valid only after a form is open: XmlForm is null before that, as StartShowsMainWindow
        /// expects, so the member access would throw NullReferenceException.
        /// </summary>
        private static XPathNavigator MainData(MainForm form)
        {
            return Control(form).XmlForm.MainDataSource.CreateNavigator();
        }

        /// <summary>
        /// The field is a local name under the my prefix found anywhere by //, so "city" reaches
        /// /my:myFields/my:address/my:city without its full path.
        /// </summary>
        private static string Value(MainForm form, string field)
        {
            return XPathHelper.GetNodeValue(MainData(form), "//my:" + field, "my");
        }

        /// <summary>
        /// The rows of a monitor list, each as name|path|old|new|operation.
        /// </summary>
        private static List<string> Rows(MainForm form, string list)
        {
            // Take(5) drops any later cell, such as the sixth one that
            // ChangeLogPutsNewestFirstCopiesCellAndClears checks on its own; a watch row with no
            // change yet reads "name|path|||".
            return Ui.Get<ListView>(Monitor(form), list).Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(cell => cell.Text)))
                .ToList();
        }

        /// <summary>
        /// Right-clicks a monitor list at the row's Path cell (the Name column is 80 wide).
        /// </summary>
        private static void RightClick(MonitorControl monitor, string list, int row)
        {
            Rectangle bounds = Ui.Get<ListView>(monitor, list).Items[row].Bounds;
            // X is 10 pixels past the Name column so the click lands in Path; Y is the row's
            // middle, e.g. a row with Top 20 and Height 16 is clicked at y 28.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, bounds.Left + 90, bounds.Top + bounds.Height / 2, 0);
            Ui.Call(monitor, list + "_MouseClick", null, click);
        }

        [Fact]
        public void StartShowsMainWindow()
        {
            using (MainForm form = Ui.Start())
            {
                Assert.Equal("InfoPath Debugger 1.3", form.Text);
                Assert.Equal(new[] { "File (&F)", "Tool (&T)", "About (&A)" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
                Assert.Equal(new[] { "Auto", "Watch" }, Ui.Get<TabControl>(Monitor(form), "tabMonitor").TabPages.Cast<TabPage>().Select(page => page.Text));
                Assert.True(Ui.Get<TextBox>(form, "tbInitialRole").Visible);
                Assert.False(Ui.Get<ComboBox>(form, "cbUserRole").Enabled);
                Assert.Null(Control(form).XmlForm);
            }
        }

        [Fact]
        public void OpenFormTemplateEmptiesCacheAndStartsForm()
        {
            // A read-only file in the per-user InfoPath form cache, so the test expects emptying
            // the cache to remove even read-only files.
            string cached = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Microsoft", "InfoPath", "FormCache2", "old", "manifest.xsf");
            Directory.CreateDirectory(Path.GetDirectoryName(cached));
            File.WriteAllText(cached, "old");
            File.SetAttributes(cached, FileAttributes.ReadOnly);
            string xsn = Ui.PackSample();
            using (MainForm form = Ui.Start())
            {
                Assert.Equal(MissingFieldMessage, Ui.OpenTemplate(form, xsn));
                Assert.False(File.Exists(cached));
                // Opening a template directly keeps the .xsn itself as the form's Uri, unlike
                // ForceOpen, which opens an unpacked copy.
                Assert.Equal(xsn, Control(form).XmlForm.Uri);
                Assert.True(Ui.Get<ToolStripItem>(form, "saveAsMenuItem").Enabled);
                Assert.True(Ui.Get<ToolStripItem>(form, "changeValueCToolStripMenuItem").Enabled);
                Assert.True(Ui.Get<ComboBox>(form, "cbUserRole").Enabled);
            }
        }

        [Fact]
        public void ForceOpenUnpacksTemplateAndPointsItAtXsn()
        {
            string xsn = Ui.PackSample();
            using (MainForm form = Ui.Start())
            {
                List<string> messages = new List<string>();
                Ui.Click(form, "toolStripMenuForceOpenInfoPathForm", Ui.ChooseFile(xsn), Ui.Message(messages));
                // The form is expected to be opened from an unpacked template file whose path
                // carries _InfoPathDebugger_, and that file's text must point back at the .xsn
                // through href.
                string templateFile = Control(form).XmlForm.Uri;
                Assert.Contains("_InfoPathDebugger_", templateFile);
                Assert.Contains("href=\"" + xsn + "\"", File.ReadAllText(templateFile));
                Assert.Equal("Ready", Value(form, "status"));
            }
        }

        [Fact]
        public void OpenFormDataPointsItAtTemplateEachTime()
        {
            string xsn = Ui.PackSample();
            string data = Path.Combine(Path.GetDirectoryName(xsn), "data.xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(xsn), "template.xml"), data);
            using (MainForm form = Ui.Start())
            {
                // Done twice so that opening data whose href already points at the .xsn still
                // gives exactly one message and the same href; a new messages list each pass keeps
                // the counts apart.
                for (int time = 0; time < 2; time++)
                {
                    List<string> messages = new List<string>();
                    Ui.Click(form, "toolStripMenuOpenFormData", Ui.ChooseFile(data), Ui.ChooseFile(xsn), Ui.Message(messages));
                    Assert.Equal(new[] { MissingFieldMessage }, messages);
                    Assert.Equal(data, Control(form).XmlForm.Uri);
                    Assert.Contains("href=\"" + xsn + "\"", File.ReadAllText(data));
                }
            }
        }

        [Fact]
        public void StartupListsOnlyThisFormsRolesAndAppliesInitialRole()
        {
            string first = Ui.PackSample();
            // The second template is expected to offer Auditor where the first offers Clerk, as
            // the role list checked below shows.
            string second = Ui.PackSample("Clerk", "Auditor");
            using (MainForm form = Ui.Start())
            {
                ComboBox roles = Ui.Get<ComboBox>(form, "cbUserRole");
                // "Nobody" is not a role of the sample, so the form is expected to keep Clerk
                // rather than take the unknown name.
                Ui.Get<TextBox>(form, "tbInitialRole").Text = "Nobody";
                Ui.OpenTemplate(form, first);
                Assert.Equal("Clerk", Control(form).XmlForm.UserRole);

                Ui.Get<TextBox>(form, "tbInitialRole").Text = "Manager";
                Ui.OpenTemplate(form, first);
                Assert.Equal(new[] { "Clerk", "Manager" }, roles.Items.Cast<string>());
                Assert.Equal("Manager", Control(form).XmlForm.UserRole);
                // Welcome, where OnLoadRulesRunPastAFailingRule expects Hello, shows that the
                // on-load rules are expected to see Manager already applied.
                Assert.Equal("Welcome", Value(form, "greeting"));

                Ui.OpenTemplate(form, second);
                // The role list is rebuilt for each form: Clerk from the first template is gone
                // and only the second's roles remain.
                Assert.Equal(new[] { "Auditor", "Manager" }, roles.Items.Cast<string>());
            }
        }

        [Fact]
        public void OnLoadRulesRunPastAFailingRule()
        {
            using (MainForm form = Ui.Start())
            {
                Assert.Equal(MissingFieldMessage, Ui.OpenTemplate(form, Ui.PackSample()));
                Assert.Equal("Hello", Value(form, "greeting"));
                // The user name is expected as the domain and the user joined by a backslash, the
                // same form RuleManagerTests checks for xdUser:get-UserName().
                Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, Value(form, "userName"));
                // Set by a rule after the failing one, on a condition of and, or, != and contains.
                Assert.Equal("Ready", Value(form, "status"));
                List<string> rows = Rows(form, "lstChangedFields");
                // No logged change may have Off as a whole path, old or new cell.
                Assert.DoesNotContain(rows, row => row.Contains("|Off|"));
                // The query action reloaded the secondary data source.
                Assert.Contains("city|/cities/city||Springfield|Insert", rows);
            }
        }

        [Fact]
        public void QueryOfMissingConnectionShowsItsName()
        {
            using (MainForm form = Ui.Start())
            {
                List<string> messages = new List<string>();
                string xsn = Ui.PackSample("adapter=\"Cities\"", "adapter=\"Nowhere\"");
                Ui.Click(form, "openInfoPathFormToolStripMenuItem", Ui.ChooseFile(xsn), Ui.Message(messages), Ui.Message(messages));
                // Both messages are expected in this order: the rules go on past the missing-field
                // failure and then fail on the query of the renamed connection, naming it.
                Assert.Equal(new[] { MissingFieldMessage, "Failed to find data connection 'Nowhere'" }, messages);
            }
        }

        [Fact]
        public void ChangeLogPutsNewestFirstCopiesCellAndClears()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.OpenTemplate(form, Ui.PackSample());
                MonitorControl monitor = Monitor(form);
                XPathHelper.SetNodeValue(MainData(form), "//my:city", "Ogdenville", "my");
                XPathHelper.SetNodeValue(MainData(form), "//my:greeting", "Hi", "my");

                // Rows are newest first, so greeting, changed after city, heads the list; the old
                // values are those the on-load rules left.
                Assert.Equal(new[] {
                    "my:greeting|/my:myFields/my:greeting|Hello|Hi|ValueChange",
                    "my:city|/my:myFields/my:address/my:city|Springfield|Ogdenville|ValueChange" },
                    Rows(form, "lstChangedFields").Take(2));
                // The sixth cell, which Rows leaves out, is only expected to be non-empty.
                Assert.NotEmpty(Ui.Get<ListView>(monitor, "lstChangedFields").Items[0].SubItems[5].Text);

                // Row 1 is the city change; Copy is expected to put the path of the clicked Path
                // cell on the clipboard, not the whole row.
                RightClick(monitor, "lstChangedFields", 1);
                Ui.Get<ToolStripItem>(monitor, "copyToolStripMenuItem").PerformClick();
                Ui.Get<ContextMenuStrip>(monitor, "conMenuChangeListView").Close();
                Assert.Equal("/my:myFields/my:address/my:city", Clipboard.GetText());

                Ui.Get<Button>(monitor, "btnClearFieldsChangedListView").PerformClick();
                Assert.Empty(Rows(form, "lstChangedFields"));
            }
        }

        [Fact]
        public void WatchRowFollowsItsFieldUntilClearedOrRemoved()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.OpenTemplate(form, Ui.PackSample());
                MonitorControl monitor = Monitor(form);
                ListView watch = Ui.Get<ListView>(monitor, "lstWatch");
                // Index 1 is Watch, second in the Auto, Watch order that StartShowsMainWindow
                // checks.
                Ui.Get<TabControl>(monitor, "tabMonitor").SelectedIndex = 1;
                // Checks one main-data field and one secondary-data field and confirms; held as an
                // Action because the same pair is added again after the list is emptied.
                Action addWatches = () => Ui.Answer(() => Ui.Get<Button>(monitor, "btnAddNewField").PerformClick(), dialog =>
                {
                    CheckedListBox fields = Ui.Get<CheckedListBox>(dialog, "clbFields");
                    fields.SetItemChecked(fields.Items.IndexOf("/my:myFields/my:greeting"), true);
                    fields.SetItemChecked(fields.Items.IndexOf("/cities/city"), true);
                    Ui.Get<Button>(dialog, "btnOK").PerformClick();
                });
                addWatches();
                // Both new rows are expected with empty old, new and operation cells, city first,
                // so the greeting row is index 1 below.
                Assert.Equal(new[] { "city|/cities/city|||", "my:greeting|/my:myFields/my:greeting|||" }, Rows(form, "lstWatch"));

                XPathHelper.SetNodeValue(MainData(form), "//my:greeting", "Hi", "my");
                Assert.Equal("my:greeting|/my:myFields/my:greeting|Hello|Hi|ValueChange", Rows(form, "lstWatch")[1]);
                // A changed watch row turns red; clearing its change below turns it black again.
                Assert.Equal(Color.Red, watch.Items[1].ForeColor);

                RightClick(monitor, "lstWatch", 1);
                Ui.Get<ToolStripItem>(monitor, "clearChangeToolStripMenuItem").PerformClick();
                Assert.Equal("my:greeting|/my:myFields/my:greeting|||", Rows(form, "lstWatch")[1]);
                Assert.Equal(Color.Black, watch.Items[1].ForeColor);

                RightClick(monitor, "lstWatch", 0);
                Ui.Get<ToolStripItem>(monitor, "removeToolStripMenuItem").PerformClick();
                Ui.Get<ContextMenuStrip>(monitor, "conMenuWatchListView").Close();
                Assert.Equal(new[] { "my:greeting|/my:myFields/my:greeting|||" }, Rows(form, "lstWatch"));
                // Remove again with no row right-clicked since, as from the menu over empty space.
                Ui.Get<ToolStripItem>(monitor, "removeToolStripMenuItem").PerformClick();
                // The one remaining row must survive a Remove that has no row to act on.
                Assert.Single(watch.Items);

                addWatches();
                // Row 1 is right-clicked and then the whole list cleared, so the later Remove
                // faces a stale row index and is expected to leave the list empty without failing.
                RightClick(monitor, "lstWatch", 1);
                Ui.Get<ContextMenuStrip>(monitor, "conMenuWatchListView").Close();
                Ui.Get<Button>(monitor, "btnClearWatchListView").PerformClick();
                Ui.Get<ToolStripItem>(monitor, "removeToolStripMenuItem").PerformClick();
                Assert.Empty(watch.Items);
            }
        }

        [Fact]
        public void ChangeValueSetsFieldsOfMainAndSecondaryDataSources()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.OpenTemplate(form, Ui.PackSample());
                // The on-load rules have already logged changes, so the two new rows are counted
                // from this baseline.
                int logged = Rows(form, "lstChangedFields").Count;
                Ui.Click(form, "changeValueCToolStripMenuItem", dialog =>
                {
                    // Apply before any choice is expected to change nothing, since only two rows
                    // may be added in all.
                    Ui.Get<Button>(dialog, "btnApply").PerformClick();
                    foreach (string[] change in new[] { new[] { "0", "/my:myFields/my:greeting", "Hi" }, new[] { "1", "/cities/city", "Ogdenville" } })
                    {
                        // Index 0 is the main data source and 1 the secondary one, matching the
                        // order in which XmlForm adds them to DataSources.
                        Ui.Get<ComboBox>(dialog, "cbDataSource").SelectedIndex = int.Parse(change[0]);
                        Ui.Get<ComboBox>(dialog, "cbField").SelectedItem = change[1];
                        Ui.Get<TextBox>(dialog, "tbNewValue").Text = change[2];
                        Ui.Get<Button>(dialog, "btnApply").PerformClick();
                    }
                    Ui.Get<Button>(dialog, "btnClose").PerformClick();
                });
                List<string> rows = Rows(form, "lstChangedFields");
                Assert.Equal(logged + 2, rows.Count);
                Assert.Equal(new[] {
                    "city|/cities/city|Springfield|Ogdenville|ValueChange",
                    "my:greeting|/my:myFields/my:greeting|Hello|Hi|ValueChange" }, rows.Take(2));
            }
        }

        [Fact]
        public void RoleBoxSetsUserRoleAndRedrawsView()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.OpenTemplate(form, Ui.PackSample());
                Ui.Get<ComboBox>(form, "cbUserRole").SelectedItem = "Manager";
                Assert.Equal("Manager", Control(form).XmlForm.UserRole);
                // The first child control is expected to start with the role after the change;
                // FormView.ForceUpdate redraws the FormControl.
                Assert.StartsWith("User role: Manager", Control(form).Controls[0].Text);

                // A cancelled open closes the form; picking a role then is not an error.
                Ui.Click(form, "openInfoPathFormToolStripMenuItem", dialog => dialog.Controls.OfType<Button>().First(button => button.Text == "Cancel").PerformClick());
                Ui.Get<ComboBox>(form, "cbUserRole").SelectedItem = "Clerk";
                Assert.Null(Control(form).XmlForm);
            }
        }

        [Fact]
        public void SaveAsWritesDataThatOpensAgain()
        {
            string xsn = Ui.PackSample();
            string saved = Path.Combine(Path.GetDirectoryName(xsn), "saved.xml");
            using (MainForm form = Ui.Start())
            {
                Ui.OpenTemplate(form, xsn);
                XPathHelper.SetNodeValue(MainData(form), "//my:city", "Ogdenville", "my");
                List<string> messages = new List<string>();
                // Saving is expected to report completion once; reopening the saved file as form
                // data must then give back the changed city and the saved path as Uri.
                Ui.Click(form, "saveAsMenuItem", Ui.ChooseFile(saved), Ui.Message(messages));
                Assert.Equal(new[] { "Save completed." }, messages);

                Ui.Click(form, "toolStripMenuOpenFormData", Ui.ChooseFile(saved), Ui.ChooseFile(xsn), Ui.Message(messages));
                Assert.Equal(saved, Control(form).XmlForm.Uri);
                Assert.Equal("Ogdenville", Value(form, "city"));
            }
        }

        [Fact]
        public void LoadErrorShowsMessageAndProgramGoesOn()
        {
            // The manifest beside the packed sample is a plain XML file, not a cabinet like an
            // .xsn, so opening it as a template must fail.
            string notCab = Path.Combine(Path.GetDirectoryName(Ui.PackSample()), "manifest.xsf");
            using (MainForm form = Ui.Start())
            {
                List<string> messages = new List<string>();
                Ui.Click(form, "openInfoPathFormToolStripMenuItem", Ui.ChooseFile(notCab), Ui.Message(messages));
                Assert.Contains(notCab, messages.Single());
                Assert.Null(Control(form).XmlForm);

                // After the failed open the window must still open a good template as usual.
                Assert.Equal(MissingFieldMessage, Ui.OpenTemplate(form, Ui.PackSample()));
            }
        }

        /// <summary>
        /// Makes loadInfoPathForm fail with a chosen exception without reading any file, so only
        /// the handling of the error is tested.
        /// </summary>
        private class FailingOpenProvider : IFormOpenProvider
        {
            private readonly Exception _exception;

            public FailingOpenProvider(Exception exception)
            {
                _exception = exception;
            }

            public void Open(FormControl formControl, string filePath)
            {
                throw _exception;
            }
        }

        [Theory]
        [InlineData(true, "The process cannot access the file 'a.xsn'.", "Please restart InfoPath debugger.")]
        [InlineData(false, "The signature on this form is not from a trusted publisher.", "Follow the steps to fix this issue:")]
        [InlineData(true, "Could not find file 'a.xsn'.", "")]
        public void LoadErrorAddsAdvice(bool ioError, string error, string advice)
        {
            // The exception type matters: the advice is expected to depend on whether the error is
            // an IOException as well as on its text.
            Exception exception = ioError ? new IOException(error) : new Exception(error);
            using (MainForm form = Ui.Start())
            {
                List<string> messages = new List<string>();
                // Calls the private loadInfoPathForm directly with the failing provider instead of
                // going through a menu.
                Ui.Answer(() => Ui.Call(form, "loadInfoPathForm", "a.xsn", new FailingOpenProvider(exception)), Ui.Message(messages));
                Assert.StartsWith(error, messages.Single());
                Assert.Contains(advice, messages.Single());
            }
        }

        [Fact]
        public void AboutClosesOnOkAndExitClosesWindow()
        {
            // Not in a using block, because Exit is expected to dispose the window itself.
            MainForm form = Ui.Start();
            string title = null;
            Ui.Click(form, "aboutToolStripMenuItem", dialog =>
            {
                title = dialog.Text;
                Ui.Get<Button>(dialog, "btnOK").PerformClick();
            });
            Assert.Equal("About InfoPath Debugger 1.3", title);

            Ui.Get<ToolStripItem>(form, "exitXToolStripMenuItem").PerformClick();
            Assert.True(form.IsDisposed);
        }
    }
}
