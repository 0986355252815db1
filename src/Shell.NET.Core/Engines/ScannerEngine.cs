namespace Shell.NET.Core.Engines
{
    public class ScannerEngine
    {
        // Base of the scan engines

        public delegate void CurrentFile(string name);
        public event CurrentFile OnCurrentFile;

        /// <summary>
        /// Set by Stop. DoWhere clears it at its start, so a stopped engine can run again.
        /// </summary>
        protected bool m_stopRequested;

        public void Stop()
        {
            // Ask a running scan to end; the scan checks the request between entries
            m_stopRequested = true;
        }

        protected void ReportCurrentFile(string name)
        {
            if (OnCurrentFile != null)
                OnCurrentFile(name);
        }
    }
}
