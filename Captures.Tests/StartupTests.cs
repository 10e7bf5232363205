/*
 * Covers the start-up helpers on GlobalVariables: the one-time read of System.xml beside the
 * executable, the once-per-user move of the registration file, where the corporate edition finds
 * that file, the advert fetch that writes the service's user Id back, and the operating system
 * name read from the registry. Each test gets its own temporary folder, since xUnit makes a new
 * instance per test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Captures.Properties;
using Microsoft.Win32;
using Xunit;

namespace Captures.Tests
{
    public class StartupTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public StartupTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CorporateSettingsReadSystemXmlOnce()
        {
            // With no System.xml in the folder, all three flags come out true.
            GlobalVariables.AppExecutablePath = folder;
            // CorpSettingDone guards against a second read, so it is cleared before each read the
            // test wants.
            GlobalVariables.CorpSettingDone = false;
            GlobalVariables.CorporateSettings();
            Assert.True(GlobalVariables.MainAdvert && GlobalVariables.AutoUpgrades && GlobalVariables.AllowMultiScreen);

            File.WriteAllText(Path.Combine(folder, "System.xml"),
                "<System><Settings><MainAdvert>OFF</MainAdvert><AutoUpgrades>no</AutoUpgrades>" +
                "<AllowMultiScreen>Off </AllowMultiScreen></Settings></System>");
            // Still true: the done flag makes this call skip the new file.
            GlobalVariables.CorporateSettings();
            Assert.True(GlobalVariables.MainAdvert);

            GlobalVariables.CorpSettingDone = false;
            // "OFF" and "no" both switch a flag off, but "Off " with its trailing space leaves
            // AllowMultiScreen on.
            GlobalVariables.CorporateSettings();
            Assert.False(GlobalVariables.MainAdvert);
            Assert.False(GlobalVariables.AutoUpgrades);
            Assert.True(GlobalVariables.AllowMultiScreen);
        }

        [Fact]
        public void RegistrationFileMovesOncePerUser()
        {
            string old = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "belviVex", "goScreenCapture", "goSCReginfo.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(old));
            File.WriteAllText(old, "<root />");
            GlobalVariables.UserRoamingFolder = folder;
            // The move is guarded by this user-scoped setting, so it is reset to let the move run.
            Settings.Default.HasMovedRegInfoV10ToV11 = false;

            GlobalVariables.MoveRegInfoV10ToV11();
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(Path.Combine(folder, "goSCReginfo.xml")));

            // A new file at the old place stays there, since the setting is now set.
            File.WriteAllText(old, "<root />");
            GlobalVariables.MoveRegInfoV10ToV11();
            Assert.True(File.Exists(old));
            File.Delete(old);
        }

        [Fact]
        public void CorporateEditionTakesTheRegistrationFileBesideTheExecutable()
        {
            GlobalVariables.AppExecutablePath = folder;
            File.WriteAllText(Path.Combine(folder, "goSCReginfo.xml"), "<root />");
            // With the corporate edition, RegInfoFile resolves to the file beside the executable
            // and IsRegAsAdmin becomes true.
            GlobalVariables.Edition = "Corporate";
            Assert.Equal(Path.Combine(folder, "goSCReginfo.xml"), GlobalVariables.RegInfoFile);
            Assert.True(GlobalVariables.IsRegAsAdmin);
        }

        [Fact]
        public void AdvertIsStoredAndTheServicesUserIdWrittenBack()
        {
            GlobalVariables.UserId = null;
            GlobalVariables.RegInfoFile = Path.Combine(folder, "goSCReginfo.xml");
            File.WriteAllText(GlobalVariables.RegInfoFile, "<root><regInfo><UserId>111-222-333</UserId></regInfo></root>");
            Settings.Default.AdvertTitle = "";

            // The service program gets the title, link, body and the user Id it should report,
            // quoted where they hold spaces.
            ProcessStartInfo service = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "stubs", "AdvertService", "bin", "Debug", "net48", "AdvertService.exe"),
                "\"Try the Pro edition\" http://localhost/pro \"Pro adds cloud sharing & more.\" 555-666-777")
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process advert = Process.Start(service))
            {
                try
                {
                    // Reading one line waits until the service has started and written to its
                    // output before the fetch runs.
                    advert.StandardOutput.ReadLine();
                    GlobalVariables.GetThreadStarted();
                }
                finally
                {
                    // Kept in finally so the service process is ended even when the fetch throws.
                    advert.Kill();
                }
            }

            Assert.Equal("Try the Pro edition", Settings.Default.AdvertTitle);
            Assert.Equal("http://localhost/pro", Settings.Default.AdvertURL);
            Assert.Equal("Pro adds cloud sharing & more.", Settings.Default.AdvertBody);
            XmlDocument registration = new XmlDocument();
            registration.Load(GlobalVariables.RegInfoFile);
            Assert.Equal("555-666-777", registration.SelectSingleNode("//root/regInfo/UserId").InnerText);
        }

        [Fact]
        public void OsFriendlyNameComesFromTheRegistry()
        {
            // Writes under HKEY_LOCAL_MACHINE, so the test needs write access there.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                key.SetValue("ProductName", "Windows 7 Professional");
                key.SetValue("CSDVersion", "Service Pack 1");
                // "Microsoft " is put before a name that lacks it and the service pack follows
                // after a space; an empty CSDVersion adds nothing, trailing space included.
                Assert.Equal("Microsoft Windows 7 Professional Service Pack 1", GlobalVariables.OsFriendlyName());

                key.SetValue("ProductName", "Microsoft Windows XP");
                key.SetValue("CSDVersion", "");
                Assert.Equal("Microsoft Windows XP", GlobalVariables.OsFriendlyName());
            }
        }
    }
}
