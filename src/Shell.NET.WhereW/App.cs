/*
 * Starts the program on a single-threaded apartment thread: it builds the App, titles message
 * boxes with the app's name and passes the arguments to Enter. The overridden Main runs AppForm
 * until the window closes, then returns 0.
 */
using System;
using System.Windows.Forms;
using LR.App;
using LR.Windows.Forms;

namespace Shell.NET.WhereW
{
    public class App : CmdLineApp
    {
        [STAThread]
        private static void Main(string[] args)
        {
            CmdLineApp app = new App();
            // Set before Enter, so message boxes shown after this use the app's name.
            MsgBox.MSGBOX_TITLE = app.APP_NAME;
            app.Enter(args);
        }
        protected App()
            : base(false)
        {
        }
        protected override int Main()
        {
            Application.Run(new AppForm(m_config, this));
            return 0;
        }
    }
}
