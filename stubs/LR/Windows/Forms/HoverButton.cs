// Stand-in for the maker's LR library (LR.Windows.Forms.HoverButton), which cannot be had: a flat
// button that changes colours while the mouse is over it and draws an icon beside its text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LR.Windows.Forms
{
    public class HoverButton : Button
    {
        public Color NormalBackColor { get; set; }
        public Color NormalForeColor { get; set; }
        public Color NormalBorderColor { get; set; }
        public Color HoverBackColor { get; set; }
        public Color HoverForeColor { get; set; }
        public Color HoverBorderColor { get; set; }
        public Icon Icon { get; set; }

        public HoverButton()
        {
            FlatStyle = FlatStyle.Flat;
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ShowColors(NormalBackColor, NormalForeColor, NormalBorderColor);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            ShowColors(HoverBackColor, HoverForeColor, HoverBorderColor);
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            ShowColors(NormalBackColor, NormalForeColor, NormalBorderColor);
            base.OnMouseLeave(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Icon != null)
                e.Graphics.DrawIcon(Icon, new Rectangle(8, (Height - 16) / 2, 16, 16));
        }
        private void ShowColors(Color back, Color fore, Color border)
        {
            BackColor = back;
            ForeColor = fore;
            FlatAppearance.BorderColor = border;
        }
    }
}
