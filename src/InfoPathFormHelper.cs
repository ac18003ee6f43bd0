using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;

using Microsoft.Office.InfoPath;

namespace InfoPathDebugger
{
    public class InfoPathFormHelper
    {
        private static readonly string INFOPATH_FORM_CACHE_PATH = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                          + "\\Microsoft\\InfoPath\\FormCache2";

        /// <summary>
        /// Clear the Cache of InfoPath.
        /// </summary>
        public static void ClearInfoPathCache()
        {
            // Attributes are reset first, because File.Delete and Directory.Delete fail on
            // read-only files.
            if (Directory.Exists(INFOPATH_FORM_CACHE_PATH))
            {
                // remember, not only .xsf files, there are other files in the folder
                string[] files = Directory.GetFiles(INFOPATH_FORM_CACHE_PATH, "*.*", SearchOption.AllDirectories);

                foreach (string file in files)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }

                Directory.Delete(INFOPATH_FORM_CACHE_PATH, true);
            }
        }

        /// <summary>
        /// Parse to get the XSL function of GetUserName.
        /// </summary>
        /// <param name="manifestNav"></param>
        public static void ParseGetUserNameXSLFunction(XPathNavigator manifestNav)
        {
            string manifestXmlInnerText = manifestNav.InnerXml;

            manifestNav.InnerXml = manifestXmlInnerText;

            return;
        }

        /// <summary>
        /// Points the href of the mso-infoPathSolution processing instruction at xsnFilePath, and
        /// leaves the file untouched if it already matches.
        /// </summary>
        public static void ModifyTemplateFile(string templateFilePath, string xsnFilePath)
        {
            // Read all the content in template.xml and replace the string "file:///W:\temp\xxx.xsn" to the specific .xsn file path
            StreamReader reader = new StreamReader(templateFilePath);
            string fileContent = reader.ReadToEnd();
            reader.Close();

            // search mso-infoPathSolution node
            int startIndexSystemNode = fileContent.IndexOf("<?mso-infoPathSolution");
            int endIndexSystemNode = fileContent.IndexOf("?>", startIndexSystemNode);

            // search href
            // find the index of string "href="
            int startIndex = fileContent.IndexOf("href=\"", startIndexSystemNode, endIndexSystemNode - startIndexSystemNode + 1);
            // The +6 skips past href=" itself.
            int endIndex = fileContent.IndexOf("\"", startIndex + 6);// there must be another " to end the href

            string newFileContent = string.Empty;
            if (startIndex != -1)
            {
                string originalStringInFile = fileContent.Substring(startIndex, (endIndex - startIndex + 1));
                originalStringInFile = originalStringInFile.Replace("file:///", string.Empty); //trim "file:///" where the href holds it

                string newString = string.Format("href=\"{0}\"", xsnFilePath);
                // href the same?
                if (String.Compare(originalStringInFile, newString) == 0)
                {
                    return;
                }

                newFileContent = fileContent.Remove(startIndex, (endIndex - startIndex + 1));
                newFileContent = newFileContent.Insert(startIndex, string.Format("href=\"{0}\"", xsnFilePath));
            }
            else
            {
                // No href attribute in the file, insert one right behind the processing instruction name.
                startIndex = fileContent.IndexOf("<?mso-infoPathSolution", StringComparison.OrdinalIgnoreCase);

                // 22 is the length of "<?mso-infoPathSolution".
                newFileContent = fileContent.Insert(startIndex + 22, string.Format(" href=\"{0}\" ", xsnFilePath));
            }

            // The template file is overwritten in place.
            StreamWriter writer = new StreamWriter(templateFilePath);
            writer.Write(newFileContent);
            writer.Close();
        }
    }
}
