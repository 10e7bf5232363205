/*
 * Drives the tools dialog and the Utilities store that keeps the five preset lists in a user tools
 * file and an admin file, plus the binary round trip, grid ordering, opacity clamp and highlight
 * cursor. Test parallelization is off for the assembly because every test points the shared
 * GlobalVariables file paths at its own temporary folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Captures.Tests
{
    public class ToolsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ToolsTests()
        {
            // The admin file lives in a subfolder because both files carry the same name.
            Directory.CreateDirectory(Path.Combine(folder, "admin"));
            GlobalVariables.UserToolsFile = Path.Combine(folder, "goScUserTools.config");
            GlobalVariables.AdminToolsFile = Path.Combine(folder, "admin", "goScUserTools.config");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Looks only among the form's direct controls by name; a control of another type throws
        /// InvalidCastException.
        /// </summary>
        static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        [Fact]
        public void SaveInCreateModeStoresThePickedTemplateUnderANewId()
        {
            using (CreateToolsForm form = new CreateToolsForm())
            {
                form.Show();
                ComboBox kinds = Control<ComboBox>(form, "baseToolComboBox");
                // Picking a kind puts a fresh template of that type into the property grid, which
                // is what Save stores.
                kinds.SelectedIndex = kinds.Items.IndexOf("Box");
                Assert.IsType<Box>(Control<PropertyGrid>(form, "propertyGrid1").SelectedObject);
                Control<Button>(form, "saveButton").PerformClick();
                Assert.True(form.Saved);
            }

            Box stored = Assert.Single(Utilities.LoadDrawBoxList());
            // The new Id is 8 characters long; the template's defaults are MenuText "Box1",
            // opacity 20 and a lime green outline, compared by ARGB value.
            Assert.Equal(8, stored.Id.Length);
            Assert.Equal("Box1", stored.MenuText);
            Assert.Equal(20, stored.Opacity);
            Assert.Equal(Color.LimeGreen.ToArgb(), stored.OutlineColor.ToArgb());
            // Only the Box list was written; the other lists still load as null.
            Assert.Null(Utilities.LoadHighlightList());
        }

        [Fact]
        public void CancelStoresNothing()
        {
            using (CreateToolsForm form = new CreateToolsForm())
            {
                form.Show();
                Control<Button>(form, "cancelButton").PerformClick();
                Assert.False(form.Saved);
            }
            // Cancel does not even create the user tools file.
            Assert.False(File.Exists(GlobalVariables.UserToolsFile));
        }

        [Fact]
        public void SaveInModifyModeReplacesTheEntryWithTheSameId()
        {
            Utilities.SaveDrawBoxList(new List<Box>
            {
                new Box { Id = "first000", MenuText = "Yellow box" },
                new Box { Id = "second00", MenuText = "Green box" }
            });
            Box edited = Utilities.LoadDrawBoxList()[1];
            edited.MenuText = "Wide box";

            // ActionOn 1 is the Box kind, matching "1" in Program's command-line mapping.
            using (CreateToolsForm form = new CreateToolsForm { ActionMode = "Modify", ActionOn = 1, ObjBox = edited })
            {
                form.Show();
                ComboBox kinds = Control<ComboBox>(form, "baseToolComboBox");
                Assert.Equal("Modify Drawing Tools", form.Text);
                Assert.Equal("Box", kinds.Text);
                // Modify mode fixes the kind, so the combo box is disabled and the grid edits the
                // very object passed in.
                Assert.False(kinds.Enabled);
                Assert.Same(edited, Control<PropertyGrid>(form, "propertyGrid1").SelectedObject);
                Control<Button>(form, "saveButton").PerformClick();
            }

            List<Box> stored = Utilities.LoadDrawBoxList();
            Assert.Equal(new[] { "first000", "second00" }, stored.Select(b => b.Id));
            // The entry is replaced in place by Id, keeping list order and leaving the other entry
            // alone.
            Assert.Equal(new[] { "Yellow box", "Wide box" }, stored.Select(b => b.MenuText));
        }

        [Fact]
        public void ListsLoadFromTheUserOrTheAdminFile()
        {
            // No file gives null, and so does a fresh file from CreateToolsFile that holds no
            // lists yet.
            Assert.Null(Utilities.LoadHighlightList());
            Utilities.CreateToolsFile();
            Assert.Null(Utilities.LoadHighlightList());

            Utilities.SaveHighlightList(new List<Highlight> { new Highlight { Id = "marker00", MenuText = "Marker" } });
            Assert.Equal("Marker", Assert.Single(Utilities.LoadHighlightList()).MenuText);
            // Passing true reads the admin file, which does not exist yet.
            Assert.Null(Utilities.LoadHighlightList(true));

            File.Copy(GlobalVariables.UserToolsFile, GlobalVariables.AdminToolsFile);
            Assert.Equal("marker00", Assert.Single(Utilities.LoadHighlightList(true)).Id);

            // A Font survives storing, style included.
            Utilities.SaveWriteTextList(new List<WriteText> { new WriteText { Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold) } });
            Assert.Equal(FontStyle.Bold, Assert.Single(Utilities.LoadWriteTextList()).Font.Style);

            // A file without the CustomTools section loads as null rather than throwing.
            File.WriteAllText(GlobalVariables.UserToolsFile, "<Tools />");
            Assert.Null(Utilities.LoadWriteTextList());
        }

        /// <summary>
        /// Records in a static flag whether any instance of this type was ever rebuilt by
        /// deserialization.
        /// </summary>
        [Serializable]
        public class Foreign
        {
            public static bool Made;

            [OnDeserialized]
            void Deserialized(StreamingContext context)
            {
                Made = true;
            }
        }

        [Fact]
        public void ListsHoldingAnotherTypeAreRefusedBeforeItIsMade()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, new Foreign());
                string node = Convert.ToBase64String(stream.ToArray());
                // Writes the same base64 payload into each of the five list nodes, so every loader
                // meets a list of the wrong type.
                File.WriteAllText(GlobalVariables.UserToolsFile, "<Tools><CustomTools>" +
                    string.Concat(new[] { "HighlightList", "DrawboxList", "DrawLineList", "WriteTextList", "WriteTextWithLineList" }
                        .Select(list => "<" + list + ">" + node + "</" + list + ">")) + "</CustomTools></Tools>");
            }
            Assert.Throws<SerializationException>(() => Utilities.LoadHighlightList());
            Assert.Throws<SerializationException>(() => Utilities.LoadDrawBoxList());
            Assert.Throws<SerializationException>(() => Utilities.LoadDrawLineList());
            Assert.Throws<SerializationException>(() => Utilities.LoadWriteTextList());
            Assert.Throws<SerializationException>(() => Utilities.LoadWriteTextWithLineList());
            // Each loader refuses the data with SerializationException before any Foreign is
            // built, so its OnDeserialized never sets the flag.
            Assert.False(Foreign.Made);
        }

        [Fact]
        public void BinaryFileGivesTheObjectBack()
        {
            string file = Path.Combine(folder, "line.bin");
            // The file holds a single object, which is read back as the type given.
            Utilities.WriteToBinaryFile(file, new DrawLine { Id = "line0000", LineWidth = 7, LineColor = Color.Red });
            DrawLine line = Utilities.ReadFromBinaryFile<DrawLine>(file);
            Assert.Equal("line0000", line.Id);
            Assert.Equal(7, line.LineWidth);
            Assert.Equal(Color.Red, line.LineColor);
        }

        [Fact]
        public void GridOrdersByPropertyOrderThenName()
        {
            PropertyDescriptorCollection properties = new PropertySorter().GetProperties(null, new Box(), null);
            Assert.Equal(new[] { "Id", "MenuText", "Opacity", "BackColor", "OutlineColor", "OutlineWidth" },
                properties.Cast<PropertyDescriptor>().Select(p => p.Name));

            ArrayList pairs = new ArrayList
            {
                new PropertyOrderPair("B", 1), new PropertyOrderPair("C", 0), new PropertyOrderPair("A", 1)
            };
            pairs.Sort();
            // Pairs sort by order first, then by name: C with 0 leads, then A and B, which share
            // 1, in name order.
            Assert.Equal(new[] { "C", "A", "B" }, pairs.Cast<PropertyOrderPair>().Select(p => p.Name));
        }

        [Fact]
        public void OpacityIsClampedToAPercentage()
        {
            // The Opacity setters clamp to 0..100, so 150 becomes 100 and -5 becomes 0.
            Assert.Equal(100, new Box { Opacity = 150 }.Opacity);
            Assert.Equal(0, new WriteText { Opacity = -5 }.Opacity);
        }

        [Fact]
        public void HighlightCursorIsMadeFromColourAndWidth()
        {
            using (Cursor cursor = new Highlight { HighlightColor = Color.Yellow, PenWidth = 10 }.HighlightCursor())
            {
                // A non-zero handle shows a cursor was built from the colour and pen width; the
                // using block disposes it.
                Assert.NotEqual(IntPtr.Zero, cursor.Handle);
            }
        }
    }
}
