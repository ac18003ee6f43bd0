using Microsoft.Office.InfoPath;

namespace InfoPathDebugger.FormOpenProvider
{
    /// <summary>
    /// A way of opening a file in the InfoPath form control.
    /// </summary>
    public interface IFormOpenProvider
    {
        void Open(FormControl formControl, string filePath);
    }
}
