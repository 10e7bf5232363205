/*
 * Wraps launching an external upload tool whose executable path is the first line of a text file
 * under the machine-wide application data folder. The constructor reads that path once and caches
 * it, so later edits to the file are not seen by an existing instance. Both launch methods return
 * a status string (success, not installed, or an exception message) instead of throwing. The
 * overload with arguments turns files, upload name and notes into one space-separated argument
 * string.
 */
using System;
using System.IO;

namespace GoTransferConsoleInvoker
{
    public class Invoker
    {
        public const string App_Not_Installed = "App Not Installed.";
        public const string Run_Successfully = "Run Successfully.";
        private const string File_Not_Exist = "File Not Exist.";
        /// <summary>
        /// Points to the text file that holds the tool's location. It is set in the constructor
        /// before getAppPath reads it.
        /// </summary>
        string pathFile = "";
        string appPath = "";

        public Invoker()
        {
            pathFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"belviVex\goTransferConsole\path.txt");
            // Holds the first line of the path file, File_Not_Exist when the file is absent, or an
            // empty string if reading threw.
            appPath = getAppPath();
        }

        string getAppPath()
        {
            string result = "";

            try
            {
                if (File.Exists(pathFile))
                {
                    FileStream fileStream = new FileStream(this.pathFile, FileMode.Open, FileAccess.Read);
                    StreamReader streamReader = new StreamReader(fileStream);
                    // Only the first line is used; an empty file gives null, which the
                    // IsNullOrEmpty checks in the launch methods treat as not installed.
                    result = streamReader.ReadLine();
                    streamReader.Close();
                }
                else
                {
                    result = File_Not_Exist;
                }
            }
            catch { }

            return result;
        }

        string getArgumentString(string[] arguments, string uploadFileAs, string uploadNotes)
        {
            string result = "";
            try
            {
                // An empty array returns an empty string, and the upload name and notes are then
                // dropped too. A null array throws here, is caught, and also yields an empty
                // string.
                if (arguments.Length > 0)
                {
                    for ( int i = 0; i < arguments.Length; i++)
                    {
                        string argument = arguments[i];
                        // Spaces become "<|>" so each value stays one space-separated token, e.g.
                        // "my file.txt" becomes "FileToUpload=>my<|>file.txt " with a trailing
                        // space.
                        result += "FileToUpload=>" + argument.Replace(" ","<|>") + " ";
                    }

                    if (!string.IsNullOrEmpty(uploadFileAs))
                    {
                        result += "UploadFileAs=>" + uploadFileAs.Replace(" ", "<|>") + " ";
                    }

                    if (!string.IsNullOrEmpty(uploadNotes))
                    {
                        result += "UploadNotes=>" + uploadNotes.Replace(" ", "<|>") + " ";
                    }
                }
            }
            catch (System.Exception)
            {
            }

            return result;
        }

        public string RunGoTransferConsole()
        {
            // Success means only that the process was started, not that any upload finished.
            string result = Run_Successfully;

            try
            {
                // Besides the sentinel and empty checks, the executable must exist on disk,
                // otherwise the result is App_Not_Installed.
                if (!string.IsNullOrEmpty(appPath) && appPath != File_Not_Exist && File.Exists(appPath))
                {
                    System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                    processStartInfo.FileName = appPath;

                    System.Diagnostics.Process.Start(processStartInfo);
                }
                else
                {
                    result = App_Not_Installed;
                }
            }
            catch (System.Exception ex)
            {
                result = "Exception: "+ ex.Message;
            }
            
            return result;
        }

        public string RunGoTransferConsole(string[] fileArguments,string uploadFileAs="", string uploadNotes="")
        {
            string result = Run_Successfully;

            try
            {
                // Whatever Process.Start throws here, such as for a missing executable, is
                // returned as "Exception: " plus its message.
                if (!string.IsNullOrEmpty(appPath) && appPath != File_Not_Exist)
                {
                    string parameters = getArgumentString(fileArguments, uploadFileAs, uploadNotes);
                    System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                    processStartInfo.FileName = appPath;
                    processStartInfo.Arguments = parameters;

                    System.Diagnostics.Process.Start(processStartInfo);
                }
                else
                {
                    result = App_Not_Installed;
                }
            }
            catch (System.Exception ex)
            {
                result = "Exception: " + ex.Message;
            }

            return result;
        }
    }
}
