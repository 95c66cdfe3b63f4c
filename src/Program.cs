/*
 * Starts the Windows Forms application on MainForm. It also pairs each ProcessDescription with the
 * ProcessControl that shows it.
 */
using System;
using System.Windows.Forms;

namespace _1ncoder
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The two calls above change default rendering, so they must come before Run creates
            // the first window.
            Application.Run(new MainForm());
        }
    }
    class TaskItem
    {
        public readonly ProcessDescription ProcessDescription;
        public readonly ProcessControl ProcessControl;
        public TaskItem(ProcessDescription pd, ProcessControl pc)
        {
            this.ProcessDescription = pd;
            this.ProcessControl = pc;
            // Called from the constructor so the control's title is set as soon as the pair
            // exists.
            this.Sync();            
        }
        public void Sync()
        {
            // Shows only the file name, e.g. "C:\v\a.avi" appears as "a.avi".
            this.ProcessControl.Title = System.IO.Path.GetFileName(this.ProcessDescription.FilePath);
        }
    }
}
