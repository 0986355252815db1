// Stand-in for the maker's LR library (LR.App.CmdLineApp), which cannot be had: only the members
// that Shell.NET calls.
using System;
using System.IO;

namespace LR.App
{
    public abstract class CmdLineApp
    {
        public readonly string APP_NAME;
        protected AppConfig m_config;

        protected CmdLineApp(bool consoleApp)
        {
            APP_NAME = GetType().Assembly.GetName().Name;
        }
        protected abstract int Main();

        public int Enter(string[] args)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            m_config = new AppConfig(Path.Combine(folder, APP_NAME + ".config"));
            int result = Main();
            m_config.Save();
            return result;
        }
    }
}
