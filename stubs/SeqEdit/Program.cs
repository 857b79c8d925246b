// A plain stand-in for the host's sequence editor: it shows the file it was given, as text, with the
// given line selected. Nothing more. Arguments: <file> <line>.
using System;
using System.IO;
using System.Windows.Forms;

namespace SeqEdit
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, HideSelection = false };
            var form = new Form { Text = args[0], Width = 800, Height = 600 };
            form.Controls.Add(text);
            text.Lines = File.ReadAllLines(args[0]);
            int line = args.Length > 1 ? int.Parse(args[1]) - 1 : 0;
            if (line >= 0 && line < text.Lines.Length)
            {
                text.Select(text.GetFirstCharIndexFromLine(line), text.Lines[line].Length);
                text.ScrollToCaret();
            }
            Application.Run(form);
        }
    }
}
