// Stand-in for CabLib, the CAB extractor the program was built against, which cannot be had here.
// It unpacks a CAB file by handing it on to Debian's cabextract; it offers only the member the
// program calls.
using System;
using System.Diagnostics;

namespace CabLib
{
    public class Extract
    {
        /// <summary>
        /// Unpacks every file of the CAB file into the target folder; throws with cabextract's
        /// message when it fails.
        /// </summary>
        public void ExtractFile(string cabFilePath, string targetFolder)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("cabextract",
                string.Format("-q -d \"{0}\" \"{1}\"", targetFolder, cabFilePath));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardOutput = true;

            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new ApplicationException(string.Format("Failed to extract '{0}': {1}",
                        cabFilePath, (error + output).Trim()));
                }
            }
        }
    }
}
