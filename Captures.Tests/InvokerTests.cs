/*
 * Checks how the invoker finds the transfer tool through a path file and what it hands the tool:
 * each test writes that file, runs the invoker, and reads the single line the tool logs to a
 * temporary file.
 */
using System;
using System.IO;
using System.Threading;
using GoTransferConsoleInvoker;
using Xunit;

namespace Captures.Tests
{
    public class InvokerTests : IDisposable
    {
        /// <summary>
        /// The invoker reads the tool's location from this file under the common application data
        /// folder; tests write it and Dispose deletes it.
        /// </summary>
        static readonly string PathFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "belviVex", "goTransferConsole", "path.txt");
        static readonly string Tool = Path.GetFullPath(Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "goTransferConsole"));
        static readonly string Log = Path.Combine(Path.GetTempPath(), "goTransferConsole.log");

        public InvokerTests()
        {
            File.Delete(Log);
            Directory.CreateDirectory(Path.GetDirectoryName(PathFile));
        }

        public void Dispose()
        {
            File.Delete(PathFile);
            File.Delete(Log);
        }

        /// <summary>
        /// The line the stand-in tool logged for its one run.
        /// </summary>
        static string LoggedRun()
        {
            // Polls for up to 100 × 100 ms, about ten seconds, then waits once more so the line is
            // complete; Assert.Single fails unless the log holds exactly one line.
            for (int i = 0; i < 100 && !File.Exists(Log); i++)
                Thread.Sleep(100);
            Thread.Sleep(100);
            return Assert.Single(File.ReadAllLines(Log));
        }

        [Fact]
        public void RunStartsTheToolNamedInThePathFile()
        {
            File.Delete(PathFile);
            // A missing path file and an empty one both count as not installed; a trailing newline
            // after the path is tolerated.
            Assert.Equal("App Not Installed.", new Invoker().RunGoTransferConsole());
            File.WriteAllText(PathFile, "");
            Assert.Equal("App Not Installed.", new Invoker().RunGoTransferConsole());

            File.WriteAllText(PathFile, Tool + Environment.NewLine);
            Assert.Equal("Run Successfully.", new Invoker().RunGoTransferConsole());
            Assert.Equal("", LoggedRun());

            // A path to nothing reads as not installed without files, but with files the run fails
            // with an exception text instead.
            File.WriteAllText(PathFile, Tool + ".missing");
            Invoker invoker = new Invoker();
            Assert.Equal("App Not Installed.", invoker.RunGoTransferConsole());
            Assert.StartsWith("Exception: ", invoker.RunGoTransferConsole(new[] { "a.png" }));
        }

        [Fact]
        public void RunWithFilesHandsThemOverAsArguments()
        {
            File.WriteAllText(PathFile, Tool);
            Invoker invoker = new Invoker();
            Assert.Equal("Run Successfully.",
                invoker.RunGoTransferConsole(new[] { "my file.txt", "b.png" }, "Shot one", "for review"));
            // Each file gets FileToUpload=>, the name UploadFileAs=> and the notes UploadNotes=>,
            // with spaces inside a value written as <|>.
            Assert.Equal("FileToUpload=>my<|>file.txt FileToUpload=>b.png UploadFileAs=>Shot<|>one UploadNotes=>for<|>review",
                LoggedRun());

            File.Delete(Log);
            // With an empty file list the name and notes are not passed either, so the tool logs
            // an empty line.
            Assert.Equal("Run Successfully.", invoker.RunGoTransferConsole(new string[0], "Shot one", "for review"));
            Assert.Equal("", LoggedRun());
        }
    }
}
