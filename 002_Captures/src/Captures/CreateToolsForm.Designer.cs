using System.ComponentModel;
using System.Windows.Forms;

namespace Captures
{
	partial class CreateToolsForm
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		///  true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateToolsForm));
			this.saveButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.baseToolComboBox = new System.Windows.Forms.ComboBox();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.resetAllToolsButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Location = new System.Drawing.Point(172, 393);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 29);
			this.saveButton.TabIndex = 3;
			this.saveButton.Text = "Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.Location = new System.Drawing.Point(253, 393);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 29);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 22);
			this.label1.TabIndex = 1;
			this.label1.Text = "Create based on ";
			// 
			// baseToolComboBox
			// 
			this.baseToolComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.baseToolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.baseToolComboBox.FormattingEnabled = true;
			this.baseToolComboBox.Location = new System.Drawing.Point(106, 22);
			this.baseToolComboBox.Name = "baseToolComboBox";
			this.baseToolComboBox.Size = new System.Drawing.Size(222, 21);
			this.baseToolComboBox.TabIndex = 5;
			this.baseToolComboBox.SelectedIndexChanged += new System.EventHandler(this.baseToolComboBox_SelectedIndexChanged);
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.propertyGrid1.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.propertyGrid1.Location = new System.Drawing.Point(12, 50);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid1.Size = new System.Drawing.Size(316, 330);
			this.propertyGrid1.TabIndex = 6;
			this.propertyGrid1.UseCompatibleTextRendering = true;
			// 
			// resetAllToolsButton
			// 
			this.resetAllToolsButton.Location = new System.Drawing.Point(12, 379);
			this.resetAllToolsButton.Name = "resetAllToolsButton";
			this.resetAllToolsButton.Size = new System.Drawing.Size(75, 23);
			this.resetAllToolsButton.TabIndex = 7;
			this.resetAllToolsButton.Text = "Reset All Tools";
			this.resetAllToolsButton.UseVisualStyleBackColor = true;
			this.resetAllToolsButton.Visible = false;
			this.resetAllToolsButton.Click += new System.EventHandler(this.ResetAllToolsButton_Click);
			// 
			// CreateToolsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(340, 431);
			this.Controls.Add(this.resetAllToolsButton);
			this.Controls.Add(this.propertyGrid1);
			this.Controls.Add(this.baseToolComboBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CreateToolsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Drawing Tools";
			this.Load += new System.EventHandler(this.CreateToolsForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private Button saveButton;
		private Button cancelButton;
		private FontDialog fontDialog1;
		private ColorDialog colorDialog1;
		private Label label1;
		private ComboBox baseToolComboBox;
		private PropertyGrid propertyGrid1;
		private Button resetAllToolsButton;
	}
}
