/*
 * Provides the main window of a file and directory search with three inputs: include patterns,
 * exclude patterns and a base directory. They are loaded from and saved to the shared
 * configuration under W_ keys. Scan creates a WhereEngine and links its found-file and
 * found-directory events to grouped lines in the results list, then starts the search with the
 * three texts.
 */
using System.Windows.Forms;
using LR.App;
using LR.Shared;
using LR.Windows.Forms;
using Shell.NET.Core.Engines;
using Shell.NET.Core.Forms;

namespace Shell.NET.WhereW
{
    public class AppForm : ScannerAppBaseForm
    {
        // App main window form

        protected DirectoryTextBox m_baseDirectory;
        protected FilePatternTextBox m_txtInclude;
        protected FilePatternTextBox m_txtExclude;
        private System.Windows.Forms.Label m_lblExcludePatterns;
        private System.Windows.Forms.Label m_lblBaseDirectory;
        private System.Windows.Forms.Label m_lblIncludePatterns;

        public AppForm() : this(null, null)
        {
        }
        public AppForm(AppConfig config, CmdLineApp app): base(config, app)
        {
            InitializeComponent();
        }
        #region Config load/save

        /// <summary>
        /// Base options load first and the three texts after; SaveConfig writes its own keys before
        /// calling the base, in the opposite order.
        /// </summary>
        protected override void LoadConfig()
        {
            // Load options from configuration
            base.LoadConfig();

            m_baseDirectory.Text = m_config.Get("W_BaseDirectory");
            m_txtInclude.Text = m_config.Get("W_IncludedFiles");
            m_txtExclude.Text = m_config.Get("W_ExcludedFiles");
        }

        protected override void SaveConfig()
        {
            // Save options to configuration
            m_config.Set("W_BaseDirectory", m_baseDirectory.Text);
            m_config.Set("W_IncludedFiles", m_txtInclude.Text);
            m_config.Set("W_ExcludedFiles", m_txtExclude.Text);

            base.SaveConfig();
        }
        #endregion

        protected override void Scan()
        {
            WhereEngine engine = new WhereEngine();

            m_engine = engine;
            SetupEngine();

            // Define event handlers
            engine.OnFoundDirectory += new WhereEngine.FoundDirectory(OnFoundDirectory);
            // Both handlers are attached before DoWhere runs, so results raised during the search
            // reach the list.
            engine.OnFoundFile += new WhereEngine.FoundFile(OnFoundFile);

            // Init results list
            m_listResults.ShowFilename = true;
            // The base directory is given to the list and the list is emptied before the search
            // starts, so each run shows only its own results.
            m_listResults.BaseDirectory = m_baseDirectory.Text;
            m_listResults.Clear();

            // Go!
            engine.DoWhere(m_baseDirectory.Text, m_txtInclude.Text, m_txtExclude.Text);
        }
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppForm));
            this.m_txtExclude = new LR.Windows.Forms.FilePatternTextBox();
            this.m_lblExcludePatterns = new System.Windows.Forms.Label();
            this.m_baseDirectory = new LR.Windows.Forms.DirectoryTextBox();
            this.m_txtInclude = new LR.Windows.Forms.FilePatternTextBox();
            this.m_lblBaseDirectory = new System.Windows.Forms.Label();
            this.m_lblIncludePatterns = new System.Windows.Forms.Label();
            this.m_tabHeader.SuspendLayout();
            this.m_tabMain.SuspendLayout();
            this.m_tabOptions.SuspendLayout();
            this.m_pnlOptionsFooter.SuspendLayout();
            this.m_pnlMainFooter.SuspendLayout();
            this.m_pnlStartStop.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_listResults
            // 
            this.m_listResults.Location = new System.Drawing.Point(0, 192);
            this.m_listResults.Name = "m_listResults";
            this.m_listResults.Size = new System.Drawing.Size(640, 226);
            this.m_listResults.TabIndex = 12;
            // 
            // m_tabHeader
            // 
            this.m_tabHeader.Name = "m_tabHeader";
            this.m_tabHeader.Size = new System.Drawing.Size(640, 192);
            // 
            // m_tabMain
            // 
            this.m_tabMain.Controls.Add(this.m_txtExclude);
            this.m_tabMain.Controls.Add(this.m_txtInclude);
            this.m_tabMain.Controls.Add(this.m_lblExcludePatterns);
            this.m_tabMain.Controls.Add(this.m_baseDirectory);
            this.m_tabMain.Controls.Add(this.m_lblBaseDirectory);
            this.m_tabMain.Controls.Add(this.m_lblIncludePatterns);
            this.m_tabMain.Name = "m_tabMain";
            this.m_tabMain.Size = new System.Drawing.Size(632, 160);
            this.m_tabMain.TabIndex = 7;
            this.m_tabMain.Text = "Files";
            this.m_tabMain.Controls.SetChildIndex(this.m_pnlMainFooter, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_lblIncludePatterns, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_lblBaseDirectory, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_baseDirectory, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_lblExcludePatterns, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_txtInclude, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_txtExclude, 0);
            // 
            // m_tabOptions
            // 
            this.m_tabOptions.Name = "m_tabOptions";
            this.m_tabOptions.Size = new System.Drawing.Size(632, 160);
            // 
            // m_lblCurrentFile
            // 
            this.m_lblCurrentFile.Name = "m_lblCurrentFile";
            this.m_lblCurrentFile.Size = new System.Drawing.Size(611, 28);
            this.m_lblCurrentFile.TabIndex = 20;
            // 
            // m_pnlOptionsFooter
            // 
            this.m_pnlOptionsFooter.Location = new System.Drawing.Point(0, 120);
            this.m_pnlOptionsFooter.Name = "m_pnlOptionsFooter";
            this.m_pnlOptionsFooter.Size = new System.Drawing.Size(632, 40);
            this.m_pnlOptionsFooter.TabIndex = 2;
            // 
            // m_pnlMainFooter
            // 
            this.m_pnlMainFooter.Location = new System.Drawing.Point(0, 104);
            this.m_pnlMainFooter.Name = "m_pnlMainFooter";
            this.m_pnlMainFooter.Size = new System.Drawing.Size(632, 56);
            this.m_pnlMainFooter.TabIndex = 8;
            // 
            // m_pnlStartStop
            // 
            this.m_pnlStartStop.Location = new System.Drawing.Point(424, 0);
            this.m_pnlStartStop.Name = "m_pnlStartStop";
            this.m_pnlStartStop.TabIndex = 9;
            // 
            // m_btnStop
            // 
            this.m_btnStop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnStop.Location = new System.Drawing.Point(8, 8);
            this.m_btnStop.Name = "m_btnStop";
            this.m_btnStop.Size = new System.Drawing.Size(184, 40);
            this.m_btnStop.TabIndex = 11;
            // 
            // m_btnSearch
            // 
            this.m_btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnSearch.HoverBackColor = System.Drawing.Color.SlateBlue;
            this.m_btnSearch.HoverBorderColor = System.Drawing.Color.SlateBlue;
            this.m_btnSearch.HoverForeColor = System.Drawing.Color.White;
            this.m_btnSearch.Icon = ((System.Drawing.Icon)(resources.GetObject("m_btnSearch.Icon")));
            this.m_btnSearch.Image = null;
            this.m_btnSearch.Location = new System.Drawing.Point(8, 8);
            this.m_btnSearch.Name = "m_btnSearch";
            this.m_btnSearch.NormalBackColor = System.Drawing.Color.Transparent;
            this.m_btnSearch.NormalBorderColor = System.Drawing.Color.DarkBlue;
            this.m_btnSearch.NormalForeColor = System.Drawing.Color.DarkBlue;
            this.m_btnSearch.Size = new System.Drawing.Size(184, 40);
            this.m_btnSearch.TabIndex = 10;
            this.m_btnSearch.Text = "Search";
            // 
            // m_selnCulture
            // 
            this.m_selnCulture.AutoSet = true;
            this.m_selnCulture.BackColor = System.Drawing.Color.Transparent;
            this.m_selnCulture.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_selnCulture.Location = new System.Drawing.Point(512, 0);
            this.m_selnCulture.Name = "m_selnCulture";
            this.m_selnCulture.Size = new System.Drawing.Size(120, 40);
            this.m_selnCulture.TabIndex = 3;
            // 
            // m_txtExclude
            // 
            this.m_txtExclude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtExclude.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtExclude.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_txtExclude.Location = new System.Drawing.Point(128, 43);
            this.m_txtExclude.Name = "m_txtExclude";
            this.m_txtExclude.SaveFileMode = false;
            this.m_txtExclude.Size = new System.Drawing.Size(496, 21);
            this.m_txtExclude.TabIndex = 2;
            this.m_txtExclude.Tooltip = "LR.Windows.Forms.FilePatternTextBox.Tooltip";
            // 
            // m_lblExcludePatterns
            // 
            this.m_lblExcludePatterns.BackColor = System.Drawing.Color.Transparent;
            this.m_lblExcludePatterns.Location = new System.Drawing.Point(8, 43);
            this.m_lblExcludePatterns.Name = "m_lblExcludePatterns";
            this.m_lblExcludePatterns.Size = new System.Drawing.Size(120, 22);
            this.m_lblExcludePatterns.TabIndex = 15;
            this.m_lblExcludePatterns.Text = "Exclude patterns:";
            this.m_lblExcludePatterns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblExcludePatterns.UseMnemonic = false;
            // 
            // m_baseDirectory
            // 
            this.m_baseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_baseDirectory.BackColor = System.Drawing.SystemColors.Window;
            this.m_baseDirectory.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_baseDirectory.Location = new System.Drawing.Point(128, 80);
            this.m_baseDirectory.Name = "m_baseDirectory";
            this.m_baseDirectory.SaveFileMode = false;
            this.m_baseDirectory.Size = new System.Drawing.Size(496, 21);
            this.m_baseDirectory.TabIndex = 3;
            this.m_baseDirectory.Tooltip = "LR.Windows.Forms.DirectoryTextBox.Tooltip";
            // 
            // m_txtInclude
            // 
            this.m_txtInclude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtInclude.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtInclude.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_txtInclude.Location = new System.Drawing.Point(128, 8);
            this.m_txtInclude.Name = "m_txtInclude";
            this.m_txtInclude.SaveFileMode = false;
            this.m_txtInclude.Size = new System.Drawing.Size(496, 21);
            this.m_txtInclude.TabIndex = 1;
            this.m_txtInclude.Tooltip = "LR.Windows.Forms.FilePatternTextBox.Tooltip";
            // 
            // m_lblBaseDirectory
            // 
            this.m_lblBaseDirectory.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBaseDirectory.Location = new System.Drawing.Point(8, 80);
            this.m_lblBaseDirectory.Name = "m_lblBaseDirectory";
            this.m_lblBaseDirectory.Size = new System.Drawing.Size(120, 22);
            this.m_lblBaseDirectory.TabIndex = 11;
            this.m_lblBaseDirectory.Text = "Base directory:";
            this.m_lblBaseDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblBaseDirectory.UseMnemonic = false;
            // 
            // m_lblIncludePatterns
            // 
            this.m_lblIncludePatterns.BackColor = System.Drawing.Color.Transparent;
            this.m_lblIncludePatterns.Location = new System.Drawing.Point(8, 8);
            this.m_lblIncludePatterns.Name = "m_lblIncludePatterns";
            this.m_lblIncludePatterns.Size = new System.Drawing.Size(120, 22);
            this.m_lblIncludePatterns.TabIndex = 10;
            this.m_lblIncludePatterns.Text = "Include patterns:";
            this.m_lblIncludePatterns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblIncludePatterns.UseMnemonic = false;
            // 
            // AppForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(640, 446);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AppForm";
            this.Text = "Shell.NET - Where";
            this.m_tabHeader.ResumeLayout(false);
            this.m_tabMain.ResumeLayout(false);
            this.m_tabOptions.ResumeLayout(false);
            this.m_pnlOptionsFooter.ResumeLayout(false);
            this.m_pnlMainFooter.ResumeLayout(false);
            this.m_pnlStartStop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #region Events handling

        private void OnFoundFile(string name)
        {
            // Files are grouped under the localized msgFiles label, and directories under
            // msgDirectory.
            m_listResults.AddLineFileGroup(Localizer.GetString("msgFiles"), name);
        }
        private void OnFoundDirectory(string name)
        {
            m_listResults.AddLineFileGroup(Localizer.GetString("msgDirectory"), name);
        }
        #endregion
    
    }
}
