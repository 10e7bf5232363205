/*
 * Starts the program: the corporate settings, the registration file move, the advert and the
 * upgrade check, as at every start, then the job that the first argument names in place of the
 * main window's menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using GoTransferConsoleInvoker;

namespace Captures
{
    /// <summary>
    /// Runs the start-up steps in a fixed order, then picks exactly one job from the first argument
    /// and the argument count; any other shape prints the usage line.
    /// </summary>
    static class Program
    {
        private const string Usage = "Captures window FILE | tools | tools KIND ID | upgrade | transfer [FILE...]";

        /// <summary>
        /// The Windows Forms dialogs opened below need the main thread in a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Must run first, because the MainAdvert and AutoUpgrades flags tested next take their
            // values from it.
            GlobalVariables.CorporateSettings();
            GlobalVariables.MoveRegInfoV10ToV11();
            // Both threads are foreground threads, so the process stays alive after Main returns
            // until they finish.
            if (GlobalVariables.MainAdvert)
                new Thread(GlobalVariables.GetThreadStarted).Start();
            if (GlobalVariables.AutoUpgrades)
                new Thread(new Worker().DoWork).Start();

            // No arguments gives an empty command, which matches no branch and prints the usage.
            string command = args.Length > 0 ? args[0] : "";
            if (command == "window" && args.Length == 2)
            {
                // Null means the pick was cancelled, and then no file is written; otherwise the
                // image is saved as PNG whatever the file's extension.
                Image image = GetOneWindow.GetWindowImage();
                if (image != null)
                    image.Save(args[1], ImageFormat.Png);
            }
            else if (command == "tools" && args.Length == 1)
            {
                new CreateToolsForm().ShowDialog();
            }
            else if (command == "tools" && args.Length == 3)
            {
                ModifyTool(args[1], args[2]);
            }
            else if (command == "upgrade")
            {
                UpgradeForm.ApplyUpgrade();
            }
            else if (command == "transfer")
            {
                Invoker invoker = new Invoker();
                // Prints the invoker's result text; with only "transfer" the overload without
                // files is used.
                Console.WriteLine(args.Length > 1
                    ? invoker.RunGoTransferConsole(args.Skip(1).ToArray())
                    : invoker.RunGoTransferConsole());
            }
            else
            {
                Console.WriteLine(Usage);
            }
        }

        /// <summary>
        /// Opens the dialog in Modify mode on the stored preset of that kind and Id.
        /// </summary>
        static void ModifyTool(string kind, string id)
        {
            CreateToolsForm form = new CreateToolsForm { ActionMode = "Modify" };
            object preset = null;
            // Each known kind "0" to "4" loads its own list and sets both the form's property and
            // preset; any other kind leaves preset null, so int.Parse below only ever sees one of
            // those five digits.
            switch (kind)
            {
                case "0": preset = form.ObjHighlight = Find(Utilities.LoadHighlightList(), t => t.Id == id); break;
                case "1": preset = form.ObjBox = Find(Utilities.LoadDrawBoxList(), t => t.Id == id); break;
                case "2": preset = form.ObjDrawLine = Find(Utilities.LoadDrawLineList(), t => t.Id == id); break;
                case "3": preset = form.ObjWriteText = Find(Utilities.LoadWriteTextList(), t => t.Id == id); break;
                case "4": preset = form.ObjWriteTextWithLine = Find(Utilities.LoadWriteTextWithLineList(), t => t.Id == id); break;
            }
            if (preset == null)
            {
                Console.WriteLine("No stored preset of kind " + kind + " has the Id " + id + ".");
                return;
            }
            form.ActionOn = int.Parse(kind);
            form.ShowDialog();
        }

        /// <summary>
        /// A null list, which the loaders return when nothing is stored, gives null instead of
        /// throwing; with duplicate Ids the first match wins.
        /// </summary>
        static T Find<T>(List<T> list, Predicate<T> match) where T : class
        {
            return list == null ? null : list.Find(match);
        }
    }
}
