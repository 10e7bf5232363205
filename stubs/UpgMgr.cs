/*
 * Stand-in for the upgrade manager library (ccDevnetUpgmgrLib), which no registry serves. It reads
 * the upgrade feed "upgrade.feed" in the startup folder: its first line is the newest version, its
 * second the installer that brings it. An upgrade is available when that version is above the
 * product version; ApplyUpgrade runs the installer. No feed file: no upgrade.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ccDevnetUpgmgrLib
{
    public class UpgMgr
    {
        private readonly string _feedFile;
        private readonly Version _productVersion;
        private string _installer;

        public UpgMgr() : this(Application.StartupPath, Application.ProductVersion)
        {
        }

        public UpgMgr(string startupPath, string productVersion)
        {
            _feedFile = Path.Combine(startupPath, "upgrade.feed");
            _productVersion = new Version(productVersion);
        }

        public bool IsUpgradeAvailable { get; private set; }

        public Version AvailableVersion { get; private set; }

        public string AvailableVersionString
        {
            get { return AvailableVersion == null ? "" : AvailableVersion.ToString(); }
        }

        public void CheckForUpgrades()
        {
            IsUpgradeAvailable = false;
            if (!File.Exists(_feedFile))
                return;
            string[] feed = File.ReadAllLines(_feedFile);
            AvailableVersion = new Version(feed[0].Trim());
            _installer = feed[1].Trim();
            IsUpgradeAvailable = AvailableVersion > _productVersion;
        }

        /// <summary>
        /// Runs the installer and waits for it; with showUi the user is told when it is done.
        /// </summary>
        public void ApplyUpgrade(bool showUi)
        {
            using (Process installer = Process.Start(_installer))
            {
                installer.WaitForExit();
            }
            if (showUi)
            {
                MessageBox.Show("Upgrade to " + AvailableVersionString + " is done.", "Upgrade");
            }
        }
    }
}
