// Stand-in for the maker's LR library (LR.Windows.Forms.FileTextBox and the boxes derived from it),
// which cannot be had.
using System;
using System.Windows.Forms;
using LR.Shared;

namespace LR.Windows.Forms
{
    public class FileTextBox : TextBox
    {
        private readonly ToolTip m_toolTip = new ToolTip();

        public bool SaveFileMode { get; set; }

        // Localizer name of the tooltip text, looked up each time the mouse enters
        public string Tooltip { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_toolTip.SetToolTip(this, Localizer.GetString(Tooltip));
            base.OnMouseEnter(e);
        }
    }

    public class DirectoryTextBox : FileTextBox
    {
    }

    public class FilePatternTextBox : FileTextBox
    {
    }
}
