/*
 * Lets the user create a new drawing-tool preset or modify an existing one of five kinds, editing
 * its properties in a property grid. The caller sets ActionMode, ActionOn and the matching Obj
 * property before the dialog loads. In create mode the combo box picks one of the form's own
 * default presets, which the grid edits in place. On save, the stored list for that kind is
 * loaded, then either given the new preset under a fresh Id or has the entry with the same Id
 * replaced, and is saved back. Saved tells the caller which button closed the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace Captures
{
	public partial class CreateToolsForm : Form
	{
		/// <summary>
		/// Kind code used only in Modify mode: 0 Highlight, 1 Box, 2 Line, 3 Text, 4 TextWithLine.
		/// </summary>
		internal int ActionOn { get; set; }
		/// <summary>
		/// Only the exact value "Modify" switches to edit mode; any other value, null included,
		/// means create.
		/// </summary>
		internal string ActionMode { get; set; }
		/// <summary>
		/// These Obj properties carry the presets being modified; only the one matching ActionOn is
		/// read, and the grid edits it directly.
		/// </summary>
		internal Highlight ObjHighlight { get; set; }
		internal Box ObjBox { get; set; }
		internal DrawLine ObjDrawLine { get; set; }
		internal WriteText ObjWriteText { get; set; }
		internal WriteTextWithLine ObjWriteTextWithLine { get; set; }
		/// <summary>
		/// True after Save, false after Cancel; it is only written by these two handlers, so
		/// closing the window another way leaves the previous value.
		/// </summary>
		internal bool Saved { get; set; }

		/// <summary>
		/// Default templates shown in create mode; the grid edits these instances, and the edited
		/// instance itself is added to the stored list on save.
		/// </summary>
		private Highlight highlight = new Highlight()
		{
			HighlightColor = Color.Yellow,
			MenuText = "Highlighter1",
			PenWidth = 16
		};

		private readonly Box box = new Box()
		{
			BackColor = Color.Yellow,
			OutlineColor = Color.LimeGreen,
			Opacity = 20,
			OutlineWidth = 3,
			MenuText = "Box1"
		};

		private readonly DrawLine drawLine = new DrawLine()
		{
			LineColor = Color.LimeGreen,
			LineWidth = 3,
			StartLineCap = LineCap.Square,
			EndLineCap = LineCap.ArrowAnchor,
			MenuText = "Line1"
		};

		private readonly WriteText writeText = new WriteText()
		{
			BackColor = Color.AliceBlue,
			ForeColor = Color.Black,
			Font = new Font("Arial", 10, FontStyle.Bold),
			Opacity = 90,
			OutlineColor = Color.LimeGreen,
			OutlineWidth = 3,
			WriteTextShowArrow = false,
			MenuText = "Text1"
		};

		private readonly WriteTextWithLine writeTextWithLine = new WriteTextWithLine()
		{
			BackColor = Color.AliceBlue,
			ForeColor = Color.Black,
			Font = new Font("Arial", 10, FontStyle.Bold),
			Opacity = 90,
			OutlineColor = Color.LimeGreen,
			OutlineWidth = 3,
			WriteTextShowArrow = true,
			MenuText = "TextWithLine1"
		};

		public CreateToolsForm()
		{
			InitializeComponent();
		}

		private void CreateToolsForm_Load(object sender, EventArgs e)
		{
			this.baseToolComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.baseToolComboBox.Items.Add("Highlight");
			this.baseToolComboBox.Items.Add("Line");
			this.baseToolComboBox.Items.Add("Box");
			this.baseToolComboBox.Items.Add("Text");
			this.baseToolComboBox.Items.Add("TextWithLine");

			if (ActionMode == "Modify")
			{
				this.Text = "Modify Drawing Tools";

				// ActionOn codes and combo indexes differ for Box and Line, because the combo
				// lists Line before Box: ActionOn 1 selects index 2 ("Box") and ActionOn 2 selects
				// index 1 ("Line").
				if (ActionOn == 0)
				{
					baseToolComboBox.SelectedIndex = 0;
				}
				if (ActionOn == 1)
				{
					baseToolComboBox.SelectedIndex = 2;
				}
				if (ActionOn == 2)
				{
					baseToolComboBox.SelectedIndex = 1;
				}
				if (ActionOn == 3)
				{
					baseToolComboBox.SelectedIndex = 3;
				}
				if (ActionOn == 4)
				{
					baseToolComboBox.SelectedIndex = 4;
				}

				// Locking the combo keeps the save switch on the same kind as the object being
				// edited.
				baseToolComboBox.Enabled = false;

				// Setting SelectedIndex above raised SelectedIndexChanged, which put a default
				// template in the grid, so this must come after it to show the caller's object
				// instead.
				if (ActionOn == 0)
				{
					propertyGrid1.SelectedObject = ObjHighlight;
				}
				if (ActionOn == 2)
				{
					propertyGrid1.SelectedObject = ObjDrawLine;
				}
				if (ActionOn == 1)
				{
					propertyGrid1.SelectedObject = ObjBox;
				}
				if (ActionOn == 3)
				{
					propertyGrid1.SelectedObject = ObjWriteText;
				}
				if (ActionOn == 4)
				{
					propertyGrid1.SelectedObject = ObjWriteTextWithLine;
				}
			}
			else
			{
				// Raises SelectedIndexChanged, which loads the Highlight template into the grid.
				baseToolComboBox.SelectedIndex = 0;
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.Saved = false;
			this.Hide();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			this.Saved = true;

			// GetRandomFileName returns something like "x3kq9p2a.w1z", and stripping the extension
			// leaves an eight-character Id such as "x3kq9p2a"; it is only used in create mode.
			string id = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());

			// The chosen kind comes from the combo's text, so these labels must match the items
			// added in the Load handler.
			switch (baseToolComboBox.Text.Trim())
			{
				case "Highlight":
					{
						// A null result from the loader is treated as an empty list, so the first
						// preset of a kind can still be saved.
						List<Highlight> localSetting = Utilities.LoadHighlightList(false) ?? new List<Highlight>();

						if (ActionMode == "Modify")
						{
							// The match is by Id, and only the first match is replaced; if no
							// entry has that Id, the list is saved unchanged.
							for (int i = 0; i < localSetting.Count; i++)
							{
								if (localSetting[i].Id == this.ObjHighlight.Id)
								{
									localSetting[i] = this.ObjHighlight;
									break;
								}
							}
						}
						else
						{
							highlight.Id = id;
							localSetting.Add(highlight);
						}
						Utilities.SaveHighlightList(localSetting);
						break;
					}
				case "Box":
					{
						List<Box> localSetting = Utilities.LoadDrawBoxList(false) ?? new List<Box>();

						if (ActionMode == "Modify")
						{
							for (int i = 0; i < localSetting.Count; i++)
							{
								if (localSetting[i].Id == this.ObjBox.Id)
								{
									localSetting[i] = this.ObjBox;
									break;
								}
							}
						}
						else
						{
							box.Id = id;
							localSetting.Add(box);
						}
						Utilities.SaveDrawBoxList(localSetting);
						break;
					}
				case "Line":
					{
						List<DrawLine> localSetting = Utilities.LoadDrawLineList(false) ?? new List<DrawLine>();

						if (ActionMode == "Modify")
						{
							for (int i = 0; i < localSetting.Count; i++)
							{
								if (localSetting[i].Id == this.ObjDrawLine.Id)
								{
									localSetting[i] = this.ObjDrawLine;
									break;
								}
							}
						}
						else
						{
							drawLine.Id = id;
							localSetting.Add(drawLine);
						}
						Utilities.SaveDrawLineList(localSetting);
						break;
					}
				case "Text":
					{
						List<WriteText> localSetting = Utilities.LoadWriteTextList(false) ?? new List<WriteText>();

						if (ActionMode == "Modify")
						{
							for (int i = 0; i < localSetting.Count; i++)
							{
								if (localSetting[i].Id == this.ObjWriteText.Id)
								{
									localSetting[i] = this.ObjWriteText;
									break;
								}
							}
						}
						else
						{
							writeText.Id = id;
							localSetting.Add(writeText);
						}
						Utilities.SaveWriteTextList(localSetting);
						break;
					}
				case "TextWithLine":
					{
						List<WriteTextWithLine> localSetting = Utilities.LoadWriteTextWithLineList(false) ?? new List<WriteTextWithLine>();

						if (ActionMode == "Modify")
						{
							for (int i = 0; i < localSetting.Count; i++)
							{
								if (localSetting[i].Id == this.ObjWriteTextWithLine.Id)
								{
									localSetting[i] = this.ObjWriteTextWithLine;
									break;
								}
							}
						}
						else
						{
							writeTextWithLine.Id = id;
							localSetting.Add(writeTextWithLine);
						}
						Utilities.SaveWriteTextWithLineList(localSetting);
						break;
					}
			}
			// Hide keeps the form instance, so the caller can still read Saved and the edited
			// objects.
			this.Hide();
		}


		private void ResetAllToolsButton_Click(object sender, EventArgs e)
		{
		}

		private void baseToolComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (baseToolComboBox.Text.Trim())
			{
				case "Highlight":
					propertyGrid1.SelectedObject = this.highlight;
					break;
				case "Box":
					propertyGrid1.SelectedObject = this.box;
					break;
				case "Line":
					propertyGrid1.SelectedObject = this.drawLine;
					break;
				case "Text":
					propertyGrid1.SelectedObject = this.writeText;
					break;
				case "TextWithLine":
					propertyGrid1.SelectedObject = this.writeTextWithLine;
					break;
				// Reached only with no selection, when the grid is cleared.
				default:
					propertyGrid1.SelectedObject = null;
					break;
			}
		}
	}
}
