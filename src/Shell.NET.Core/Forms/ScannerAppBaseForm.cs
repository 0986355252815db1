/*
 * Main window base for the scanner programs: a tab header over a results list and a status label,
 * with Search and Stop buttons that swap visibility while a scan runs. A derived form supplies the
 * engine and Scan, and must set m_engine before calling SetupEngine so that progress reaches the
 * label. The culture choice is read from AppConfig on Load and written back on FormClosing, and
 * derived forms can override LoadConfig and SaveConfig for their own settings.
 */
using System;
using System.Windows.Forms;
using LR.App;
using LR.Windows.Forms;
using Shell.NET.Core.Engines;

namespace Shell.NET.Core.Forms
{
    public abstract class ScannerAppBaseForm : Form
    {
        // Base main window of the scanner programs

        protected AppConfig m_config;
        protected ScannerEngine m_engine;

        protected ResultsList m_listResults;
        protected TabControl m_tabHeader;
        protected TabPage m_tabMain;
        protected TabPage m_tabOptions;
        protected Label m_lblCurrentFile;
        protected Panel m_pnlOptionsFooter;
        protected Panel m_pnlMainFooter;
        protected Panel m_pnlStartStop;
        protected HoverButton m_btnStop;
        protected HoverButton m_btnSearch;
        protected CultureSelector m_selnCulture;

        protected ScannerAppBaseForm(AppConfig config, CmdLineApp app)
        {
            m_config = config;
            InitializeComponent();
        }
        #region Config load/save

        protected virtual void LoadConfig()
        {
            m_selnCulture.Culture = m_config.Get("Culture");
        }

        protected virtual void SaveConfig()
        {
            m_config.Set("Culture", m_selnCulture.Culture);
        }
        #endregion

        protected abstract void Scan();

        protected void SetupEngine()
        {
            // m_engine must already be assigned; each call adds one more handler.
            m_engine.OnCurrentFile += new ScannerEngine.CurrentFile(OnCurrentFile);
        }
        private void InitializeComponent()
        {
            this.m_listResults = new Shell.NET.Core.Forms.ResultsList();
            this.m_tabHeader = new System.Windows.Forms.TabControl();
            this.m_tabMain = new System.Windows.Forms.TabPage();
            this.m_pnlMainFooter = new System.Windows.Forms.Panel();
            this.m_pnlStartStop = new System.Windows.Forms.Panel();
            this.m_btnSearch = new LR.Windows.Forms.HoverButton();
            this.m_btnStop = new LR.Windows.Forms.HoverButton();
            this.m_tabOptions = new System.Windows.Forms.TabPage();
            this.m_pnlOptionsFooter = new System.Windows.Forms.Panel();
            this.m_selnCulture = new LR.Windows.Forms.CultureSelector();
            this.m_lblCurrentFile = new System.Windows.Forms.Label();
            // 
            // m_listResults
            // 
            this.m_listResults.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_tabHeader
            // 
            this.m_tabHeader.Controls.Add(this.m_tabMain);
            this.m_tabHeader.Controls.Add(this.m_tabOptions);
            this.m_tabHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tabHeader.TabIndex = 0;
            // 
            // m_tabMain
            // 
            this.m_tabMain.Controls.Add(this.m_pnlMainFooter);
            // 
            // m_pnlMainFooter
            // 
            this.m_pnlMainFooter.Controls.Add(this.m_pnlStartStop);
            this.m_pnlMainFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // m_pnlStartStop
            // 
            this.m_pnlStartStop.Controls.Add(this.m_btnSearch);
            this.m_pnlStartStop.Controls.Add(this.m_btnStop);
            this.m_pnlStartStop.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_pnlStartStop.Size = new System.Drawing.Size(208, 56);
            // 
            // m_btnSearch
            // 
            this.m_btnSearch.Click += new System.EventHandler(this.OnSearchClick);
            // 
            // m_btnStop
            // 
            this.m_btnStop.Text = "Stop";
            this.m_btnStop.Visible = false;
            this.m_btnStop.Click += new System.EventHandler(this.OnStopClick);
            // 
            // m_tabOptions
            // 
            this.m_tabOptions.Controls.Add(this.m_pnlOptionsFooter);
            this.m_tabOptions.TabIndex = 1;
            this.m_tabOptions.Text = "Options";
            // 
            // m_pnlOptionsFooter
            // 
            this.m_pnlOptionsFooter.Controls.Add(this.m_selnCulture);
            this.m_pnlOptionsFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // m_lblCurrentFile
            // 
            this.m_lblCurrentFile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_lblCurrentFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCurrentFile.UseMnemonic = false;
            // 
            // ScannerAppBaseForm
            // 
            this.Controls.Add(this.m_listResults);
            this.Controls.Add(this.m_lblCurrentFile);
            this.Controls.Add(this.m_tabHeader);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        }
        #region Events handling

        private void OnFormLoad(object sender, EventArgs e)
        {
            LoadConfig();
        }
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            SaveConfig();
        }
        private void OnSearchClick(object sender, EventArgs e)
        {
            m_btnStop.Visible = true;
            m_btnSearch.Visible = false;
            try
            {
                // Scan runs on the UI thread, so this handler returns only when the scan ends, is
                // stopped or fails; any exception becomes an error box, and the buttons are
                // restored in every case.
                Scan();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex.Message);
            }
            m_btnSearch.Visible = true;
            m_btnStop.Visible = false;
        }
        private void OnStopClick(object sender, EventArgs e)
        {
            // Only sets the engine's flag; the scan loop sees it at its next entry, which it
            // reaches while OnCurrentFile pumps messages.
            m_engine.Stop();
        }
        private void OnCurrentFile(string name)
        {
            // Show where the scan is and let the window answer, so that Stop can be clicked
            m_lblCurrentFile.Text = name;
            Application.DoEvents();
        }
        #endregion
    }
}
