/*
 * ListView in details view with a File and a Line column; AddLineFileGroup adds one row per call
 * and shortens the file to a path relative to BaseDirectory.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Shell.NET.Core.Forms
{
    public class ResultsList : ListView
    {
        // Results of a scan: one row per line found, with its file

        public bool ShowFilename { get; set; }
        public string BaseDirectory { get; set; }

        public ResultsList()
        {
            View = View.Details;
            FullRowSelect = true;
            Columns.Add("File", 400, HorizontalAlignment.Left);
            Columns.Add("Line", 200, HorizontalAlignment.Left);
        }

        public new void Clear()
        {
            // Remove the rows, keep the columns
            Items.Clear();
        }

        public void AddLineFileGroup(string line, string file)
        {
            // The base is given exactly one trailing separator, so C:\a and C:\a\ both strip C:\a\
            // from C:\a\b.txt, leaving b.txt. A file outside it keeps its full path, and the
            // ordinal match is case-sensitive.
            string baseDirectory = (BaseDirectory ?? "").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (file.StartsWith(baseDirectory, StringComparison.Ordinal))
                file = file.Substring(baseDirectory.Length);
            // Without ShowFilename the first column is left blank, but the line still fills the
            // second.
            ListViewItem item = new ListViewItem(ShowFilename ? file : "");
            item.SubItems.Add(line);
            Items.Add(item);
        }
    }
}
