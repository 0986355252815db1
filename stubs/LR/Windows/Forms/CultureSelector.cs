// Stand-in for the maker's LR library (LR.Windows.Forms.CultureSelector), which cannot be had: a
// choice of English and each culture whose satellite strings ship beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LR.Windows.Forms
{
    public class CultureSelector : UserControl
    {
        private readonly ComboBox m_combo = new ComboBox();
        private readonly List<string> m_cultures = new List<string>();

        public bool AutoSet { get; set; }

        public CultureSelector()
        {
            string satellite = typeof(CultureSelector).Assembly.GetName().Name + ".resources.dll";
            m_cultures.Add("en");
            foreach (string dir in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
                if (File.Exists(Path.Combine(dir, satellite)))
                    m_cultures.Add(Path.GetFileName(dir));
            foreach (string name in m_cultures)
                m_combo.Items.Add(new CultureInfo(name).NativeName);
            m_combo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_combo.Location = new System.Drawing.Point(8, 8);
            m_combo.Width = 104;
            m_combo.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            Controls.Add(m_combo);
        }

        // Name of the chosen culture; a name not offered chooses the current UI culture, else English
        public string Culture
        {
            get { return m_cultures[Math.Max(m_combo.SelectedIndex, 0)]; }
            set
            {
                int index = m_cultures.IndexOf(value);
                if (index < 0)
                    index = m_cultures.IndexOf(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
                m_combo.SelectedIndex = Math.Max(index, 0);
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (AutoSet)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Culture);
        }
    }
}
