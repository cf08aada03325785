/*
 * Stand-in for the external document viewer program CACAViewer.exe, which can't be had here: it
 * opens the file named on its command line in a read-only text box and runs until its window is
 * closed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CACAViewer
{
    internal static class Viewer
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Form form = new Form { Text = args.Length > 0 ? Path.GetFileName(args[0]) : "Viewer", Width = 640, Height = 480 };
            RichTextBox box = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            if (args.Length > 0)
            {
                if (File.ReadAllText(args[0]).StartsWith(@"{\rtf"))
                    box.LoadFile(args[0], RichTextBoxStreamType.RichText);
                else
                    box.Text = File.ReadAllText(args[0]);
            }
            form.Controls.Add(box);
            Application.Run(form);
        }
    }
}
