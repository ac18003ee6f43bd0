using System;
using Microsoft.Office.InfoPath;
using System.IO;
using CabLib;

namespace InfoPathDebugger.FormOpenProvider
{
    /// <summary>
    /// Opens an xsn file by extracting it into a temp folder first.
    /// </summary>
    public class ForceFormOpenProvider : IFormOpenProvider
    {
        private readonly string TEMP_FOLDER_PATH = Path.GetTempPath();
        private string _templateFilePath;

        /// <summary>
        /// Force the InfoPath Form control to open the specified file.
        /// </summary>
        /// <param name="formControl">The controller form control.</param>
        /// <param name="filePath">The xsn file path.</param>
        public void Open(FormControl formControl, string filePath)
        {
            // The current form is closed and the cache cleared first, so the control opens the
            // newly unpacked template rather than a held copy.
            formControl.Close();

            InfoPathFormHelper.ClearInfoPathCache();

            extractXSNToTempFolder(filePath);

            formControl.Open(_templateFilePath);   
        }

        #region private methods

        /// <summary>
        /// Extract xsn file into temp folder.
        /// xsn file is a CAB file.
        /// </summary>
        /// <param name="xsnFilePath"></param>
        private void extractXSNToTempFolder(string xsnFilePath)
        {
            // build folder path
            string folderPath = buildSourceFolderPath();

            //create a source folder
            Directory.CreateDirectory(folderPath);

            // extract the xsn file to source folder.
            Extract extractor = new Extract();
            
            // An .xsn file is a CAB archive, and the unpacked folder must include template.xml,
            // which is opened below.
            extractor.ExtractFile(xsnFilePath, folderPath);

            // assign InfoPathFormHelper's form url path same with the source folder.
            _templateFilePath = folderPath + @"\template.xml";

            // change the localtion of the form in template.xml
            InfoPathFormHelper.ModifyTemplateFile(_templateFilePath, xsnFilePath);
        } 

        /// <summary>
        /// Build the source folder path where the infopath form will store.
        /// </summary>
        /// <returns></returns>
        private string buildSourceFolderPath()
        {
            // The folder name comes from the current time with ':' replaced, since ':' is not
            // allowed in a Windows path. Two opens within the same second use the same folder. Any
            // '/' in the local date format would add subfolders.
            string dateTime = DateTime.Now.ToString();
            dateTime = dateTime.Replace(":", "_");
            // GetTempPath ends with a separator, so the folder sits directly under the temp
            // directory.
            return TEMP_FOLDER_PATH + "_InfoPathDebugger_" + dateTime;
        }

        #endregion
    }
}
