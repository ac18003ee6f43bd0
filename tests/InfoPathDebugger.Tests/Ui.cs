/*
 * Helpers for tests that drive the program's windows on the UI thread. Reflection reads private
 * fields and calls private methods, and Start shows the main form. Answer runs an action while a
 * timer answers, in order, the modal dialogs that the action opens. Click and OpenTemplate build
 * on Answer, with Message and ChooseFile as ready-made dialog answers. PackSample builds a fresh
 * form template from the files in Forms/ with gcab.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace InfoPathDebugger.Tests
{
    /// <summary>
    /// Drives the program's windows: private members, modal dialogs and the sample form template.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Instance members only, so static members are not found, and neither are private members
        /// declared on a base type of the target.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Private).GetValue(target);
        }

        public static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, Private).Invoke(target, args);
        }

        public static MainForm Start()
        {
            MainForm mainForm = new MainForm();
            mainForm.Show();
            // Lets the shown window handle its pending messages, such as its load, before the test
            // goes on.
            Application.DoEvents();
            return mainForm;
        }

        /// <summary>
        /// Runs the action while the handlers answer, in turn, the dialogs that it opens.
        /// </summary>
        public static void Answer(Action action, params Action<Form>[] handlers)
        {
            // Handlers are used in the order given, one per new dialog, e.g. ChooseFile and then
            // Message for a file dialog followed by a message box.
            Queue<Action<Form>> pending = new Queue<Action<Form>>(handlers);
            // Windows already open before the action are noted first, so only windows that the
            // action opens count as dialogs.
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            List<string> unexpected = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                // A modal dialog runs its own message loop inside action(), so this tick still
                // fires while action() is blocked and can answer the dialog.
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && !known.Contains(form));
                    if (dialog == null)
                    {
                        return;
                    }
                    known.Add(dialog);
                    // A dialog with no handler left is closed so that action() can return, and its
                    // type name fails the test afterwards.
                    if (pending.Count == 0)
                    {
                        unexpected.Add(dialog.GetType().Name);
                        dialog.Close();
                        return;
                    }
                    pending.Dequeue()(dialog);
                };
                timer.Start();
                action();
            }
            // Fails when a dialog came with no handler, or when some handler was never used.
            Assert.Empty(unexpected);
            Assert.Empty(pending);
        }

        /// <summary>
        /// Answers a message box, keeping its text.
        /// </summary>
        public static Action<Form> Message(List<string> texts)
        {
            return dialog =>
            {
                // The text is read from a private field of the message box window, so this only
                // works with a message box form that has that field.
                texts.Add(Get<string>(dialog, "msgbox_text"));
                dialog.Close();
            };
        }

        /// <summary>
        /// Answers an open or save file dialog with the path.
        /// </summary>
        public static Action<Form> ChooseFile(string path)
        {
            return dialog =>
            {
                // The path goes into the plain, editable combo box of the file dialog, and the
                // exact type check skips combo boxes of derived types.
                dialog.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().First(button => button.Text == "Open" || button.Text == "Save").PerformClick();
            };
        }

        public static void Click(object target, string menuItem, params Action<Form>[] handlers)
        {
            Answer(() => Get<ToolStripItem>(target, menuItem).PerformClick(), handlers);
        }

        /// <summary>
        /// Opens the sample form template from the menu; its on-load rules show one message, which
        /// is returned.
        /// </summary>
        public static string OpenTemplate(MainForm mainForm, string xsnPath)
        {
            List<string> messages = new List<string>();
            // ChooseFile answers the file dialog, then Message answers the message box from the
            // on-load rules.
            Click(mainForm, "openInfoPathFormToolStripMenuItem", ChooseFile(xsnPath), Message(messages));
            // Single throws unless exactly one message box was shown.
            return messages.Single();
        }

        /// <summary>
        /// Packs the sample form in Forms/ into a new .xsn with gcab, the manifest's text changed
        /// by the replacements (old, new, old, new...).
        /// </summary>
        public static string PackSample(params string[] replacements)
        {
            string folder = Path.Combine(Path.GetTempPath(), "InfoPathDebuggerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string[] files = { "manifest.xsf", "template.xml", "cities.xml" };
            foreach (string file in files)
            {
                string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Forms", file));
                // Replacements apply only to manifest.xsf, pair by pair in order, so a later pair
                // can change the text left by an earlier one.
                for (int i = 0; file == "manifest.xsf" && i < replacements.Length; i += 2)
                {
                    text = text.Replace(replacements[i], replacements[i + 1]);
                }
                File.WriteAllText(Path.Combine(folder, file), text);
            }

            // -c creates the cabinet and -z compresses it, with the three files at its top level.
            ProcessStartInfo startInfo = new ProcessStartInfo("gcab", "-c -z Sample.xsn " + string.Join(" ", files));
            startInfo.WorkingDirectory = folder;
            startInfo.UseShellExecute = false;
            using (Process gcab = Process.Start(startInfo))
            {
                gcab.WaitForExit();
                // A failed pack fails the test here, not later when the template is opened.
                Assert.Equal(0, gcab.ExitCode);
            }
            return Path.Combine(folder, "Sample.xsn");
        }
    }
}
