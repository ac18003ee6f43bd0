/*
 * Closes the current form, deletes InfoPath's local form cache, then starts a new form from the
 * chosen template.
 */
using Microsoft.Office.InfoPath;

namespace InfoPathDebugger.FormOpenProvider
{
    public class NormalFormOpenProvider : IFormOpenProvider
    {
        public void Open(FormControl formControl, string filePath)
        {
            formControl.Close();
            InfoPathFormHelper.ClearInfoPathCache();
            formControl.NewFromFormTemplate(filePath);
        }
    }
}
