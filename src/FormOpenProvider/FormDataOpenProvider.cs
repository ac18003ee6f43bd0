using Microsoft.Office.InfoPath;
using System.Windows.Forms;

namespace InfoPathDebugger.FormOpenProvider
{
    /// <summary>
    /// Opens a form data file after pointing it to a selected template.
    /// </summary>
    public class FormDataOpenProvider : IFormOpenProvider
    {
        public void Open(FormControl formControl, string filePath)
        {
            formControl.Close();

            InfoPathFormHelper.ClearInfoPathCache();

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select an InfoPath Template";
            dlg.Filter = "InfoPath files (*.xsn)|*.xsn";
            dlg.Multiselect = false;
            // If the dialog is cancelled, the file is still opened with its template location left
            // as it was.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                // change the localtion of the form in template.xml
                InfoPathFormHelper.ModifyTemplateFile(filePath, dlg.FileName);
            }

            formControl.Open(filePath);                     
        }
    }
}
