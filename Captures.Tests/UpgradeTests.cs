/*
 * Exercises ApplyUpgrade and the background Worker against a two-line feed beside the running
 * program, version then installer path, with an installer script that leaves a marker file beside
 * itself when run. A timer answers the modal upgrade dialog so the tests run unattended.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Captures.Properties;
using Xunit;

namespace Captures.Tests
{
    /// <summary>
    /// Drives the UpgMgr stand-in through its feed beside the running program.
    /// </summary>
    public class UpgradeTests : IDisposable
    {
        static readonly string Feed = Path.Combine(Application.StartupPath, "upgrade.feed");
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string installer;

        public UpgradeTests()
        {
            Directory.CreateDirectory(folder);
            installer = Path.Combine(folder, "install.sh");
            File.WriteAllText(installer, "#!/bin/sh\ntouch \"$(dirname \"$0\")/installed\"\n");
            // chmod makes the script runnable, so these tests need a POSIX system.
            Process.Start("chmod", "+x " + installer).WaitForExit();
        }

        public void Dispose()
        {
            File.Delete(Feed);
            Directory.Delete(folder, true);
        }

        bool Installed
        {
            get { return File.Exists(Path.Combine(folder, "installed")); }
        }

        /// <summary>
        /// Runs ApplyUpgrade, answers its dialog with the named button, closes the message that
        /// follows, and returns the offer the dialog made (null when none opened).
        /// </summary>
        static string ApplyUpgradeAnswering(string button)
        {
            string offer = null;
            // A Windows Forms timer ticks on the UI thread, so it still fires every 200 ms while
            // ApplyUpgrade blocks in the dialog's modal loop.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // OpenForms is copied to a list first, since closing a form changes the
                    // collection during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form is UpgradeForm)
                        {
                            offer = form.Controls["label1"].Text;
                            ((Button)form.Controls[button]).PerformClick();
                        }
                        else
                        {
                            // Every other open form is closed so ApplyUpgrade can return.
                            form.Close();
                        }
                    }
                };
                timer.Start();
                UpgradeForm.ApplyUpgrade();
            }
            return offer;
        }

        [Fact]
        public void ApplyUpgradeOffersTheNewerVersion()
        {
            File.WriteAllLines(Feed, new[] { "99.1.2", installer });

            // 99.1.2 is newer, so the dialog offers it; Cancel leaves the installer unrun, while
            // upgradeButton runs it.
            Assert.Equal("Upgrade to 99.1.2 now available", ApplyUpgradeAnswering("CancelButton"));
            Assert.False(Installed);

            Assert.Equal("Upgrade to 99.1.2 now available", ApplyUpgradeAnswering("upgradeButton"));
            Assert.True(Installed);
        }

        [Fact]
        public void ApplyUpgradeWithoutNewerVersionSavesFalse()
        {
            // 0.9 is not newer, so no dialog opens and ApplyUpgrade saves UpgradeAvailable as
            // false.
            File.WriteAllLines(Feed, new[] { "0.9", installer });
            Settings.Default.UpgradeAvailable = true;

            Assert.Null(ApplyUpgradeAnswering("upgradeButton"));
            Assert.False(Settings.Default.UpgradeAvailable);
            Assert.False(Installed);
        }

        [Fact]
        public void WorkerSavesThatAnUpgradeIsAvailable()
        {
            File.WriteAllLines(Feed, new[] { "99.1.2", installer });
            Settings.Default.UpgradeAvailable = false;

            // Here the worker only records that an upgrade exists and does not start the
            // installer.
            new Worker().DoWork();

            Assert.True(Settings.Default.UpgradeAvailable);
            Assert.False(Installed);
        }
    }
}
