using System;
using System.Windows.Forms;

namespace _1ncoder
{
    /// <summary>
    /// One row of the queue: the file name, its progress, its status text and a Cancel button.
    /// </summary>
    public partial class ProcessControl : UserControl
    {
        public ProcessControl()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return this.labelTitle.Text; }
            set { this.labelTitle.Text = value; }
        }

        public event EventHandler CancelClick;

        /// <summary>
        /// Shows a done fraction from 0 to 1 and the status text; the Cancel button stays only on a
        /// waiting or running row.
        /// </summary>
        internal void ShowState(ProcessState state, double done, string status)
        {
            this.progressBar.Value = (int)Math.Round(Math.Max(0, Math.Min(1, done)) * this.progressBar.Maximum);
            this.labelStatus.Text = status;
            this.buttonCancel.Enabled = state == ProcessState.Waiting || state == ProcessState.InProcess;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (CancelClick != null)
                CancelClick(this, e);
        }
    }
}
