using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    static class Program
    {
        /// <summary>
        /// Opens the MDI main window with one monitor: the first argument is its header, each
        /// further one a reading given to Update in turn.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Form mainForm = new Form();
            mainForm.IsMdiContainer = true;
            MonitorDundasForm monitor = new MonitorDundasForm(0);
            monitor.MdiParent = mainForm;
            if (args.Length > 0)
            {
                monitor.SetHeader(args[0]);
            }
            for (int i = 1; i < args.Length; i++)
            {
                monitor.Update(args[i]);
            }
            monitor.Show();
            Application.Run(mainForm);
        }
    }
}
