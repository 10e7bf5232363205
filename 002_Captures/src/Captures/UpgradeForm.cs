using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Captures
{
    using ccDevnetUpgmgrLib;
    /// <summary>
    /// Handles method(s) to make user aware of available version
    /// upgrade(s) and allows user to took action on those
    /// </summary>
    public class UpgradeForm : Form
    {
        #region Members
        /// <summary>
        /// Handle for upgrade manager object
        /// </summary>
        private static UpgMgr _upgMgr;
        /// <summary>
        /// Stores version url
        /// </summary>
        string versionUrl;

        private IContainer components;
        private Label label1;
        private Button upgradeButton;
        private Button CancelButton;
        private Label label2;
        private LinkLabel linkLabel1;
        private Label label3;
        #endregion Members
        /// <summary>
        /// Default constructor declares components
        /// associated with form
        /// </summary>
        public UpgradeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static method which creates a UpgradeForm()
        /// object and informs the user that version 
        /// upgrade(s) are available. User then either
        /// chooses to cancel from downloading the 
        /// upgrade(s) or allow's the upgrade process
        /// to proceed
        /// </summary>
        public static void ApplyUpgrade()
        {
            using (UpgradeForm form1 = new UpgradeForm())
            {
                // Get upgrade info object:
                _upgMgr =
                    new UpgMgr(Application.StartupPath, Application.ProductVersion);
                _upgMgr.CheckForUpgrades();

                // Set flag for upgrade check:
                if (_upgMgr.IsUpgradeAvailable == false)
                {
                    // Reset flag on Settings class:
                    Properties.Settings.Default.UpgradeAvailable = false;
                    Properties.Settings.Default.Save();

                    // Cease to proceed:
                    return;
                }

                // Set upgrade text for display:
                form1.label1.Text = string.Format(
                    "Upgrade to {0} now available",
                    _upgMgr.AvailableVersionString);

                // Set the version for GoScreenCapture cloud site use
                form1.versionUrl = _upgMgr.AvailableVersion.Major + "." + _upgMgr.AvailableVersion.Minor + "." + _upgMgr.AvailableVersion.Build;

                // Show the dialog.
                if (form1.ShowDialog() != DialogResult.OK)
                {
                    // We do nothing, upgrade is canceled
                    ;
                }
                else
                {
                    // Ask upgrade object to proceed, show code-based UI, indicate success when done:
                    _upgMgr.ApplyUpgrade(true);
                }
            }
        }

        /// <summary>
        /// Checks for an upgrade in a headless manner and saves whether one is available
        /// </summary>
        public static void CheckForUpgradeHeadless()
        {
            // Get upgrade info object:
            _upgMgr = new UpgMgr();
            _upgMgr.CheckForUpgrades();

            // Set flag for upgrade check:
            Properties.Settings.Default.UpgradeAvailable = _upgMgr.IsUpgradeAvailable;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Form load method for UpgradeForm()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpgradeForm_Load(object sender, EventArgs e)
        {
            // Disallow windows to be maximized or minimized:
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Examplesoft goScreenCapture (" + Application.ProductVersion + ")";

        }

        /// <summary>
        /// Click method for upgrade button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upgradeButton_Click(object sender, EventArgs e)
        {
            // Set result:
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Click method for cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Set result:
            DialogResult = System.Windows.Forms.DialogResult.No;
        }

        /// <summary>
        /// Click method for link label which launches
        /// web page features and release notes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.screencapture-vendor.example/ReleaseDetails/");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls of the form
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpgradeForm));
            this.label1 = new Label();
            this.upgradeButton = new Button();
            this.CancelButton = new Button();
            this.label2 = new Label();
            this.linkLabel1 = new LinkLabel();
            this.label3 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(14, 61);
            this.label1.Name = "label1";
            this.label1.Size = new Size(285, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lable1";
            // 
            // upgradeButton
            // 
            this.upgradeButton.Location = new Point(76, 127);
            this.upgradeButton.Name = "upgradeButton";
            this.upgradeButton.Size = new Size(108, 33);
            this.upgradeButton.TabIndex = 1;
            this.upgradeButton.Text = "Upgrade now";
            this.upgradeButton.UseVisualStyleBackColor = true;
            this.upgradeButton.Click += new EventHandler(this.upgradeButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new Point(190, 127);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(108, 33);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "Upgrade later";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // label2
            // 
            this.label2.Location = new Point(14, 84);
            this.label2.Name = "label2";
            this.label2.Size = new Size(132, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "To view updated features ";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(149, 84);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(51, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "click here";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label3
            // 
            this.label3.Location = new Point(12, 20);
            this.label3.Name = "label3";
            this.label3.Size = new Size(285, 23);
            this.label3.TabIndex = 6;
            this.label3.Text = "Available upgrade";
            // 
            // UpgradeForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(309, 170);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.upgradeButton);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpgradeForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Examplesoft goScreenCapture";
            this.Load += new EventHandler(this.UpgradeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
