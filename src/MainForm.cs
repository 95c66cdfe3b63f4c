/*
 * Keeps the queue in taskItems, in the order files were added. Each added file gets a
 * ProcessDescription built from the quality preset chosen at that moment, and a TaskItem that
 * pairs it with a ProcessControl row in the panel. StartNext runs at most one Encoder at a time.
 * The next waiting item starts when the running encoder reports it has finished (handled on the
 * window's thread) or when the running item is cancelled. ShowStates redraws every row after each
 * queue change and on the 500 ms timer. The log is begun on Load and saved on closing, after any
 * running job is cancelled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace _1ncoder
{
    /// <summary>
    /// The queue window: files are added as rows and encoded one at a time, in the order added.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Nothing here removes items, so list order stays queue order; StartNext always takes the
        /// first Waiting item in it.
        /// </summary>
        private readonly List<TaskItem> taskItems = new List<TaskItem>();
        /// <summary>
        /// ShowStates and CancelItem treat an item as running only when it equals currentItem and
        /// encoder is also non-null.
        /// </summary>
        private TaskItem currentItem;
        /// <summary>
        /// Null means idle; while it is set, StartNext does nothing.
        /// </summary>
        private Encoder encoder;

        public MainForm()
        {
            InitializeComponent();
            // Index 1 is Medium; GetCodingSetting also maps any index other than 0 and 2 to
            // Medium.
            this.comboBoxPreset.SelectedIndex = 1;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Logger.BeginLog();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                AddFiles(this.openFileDialog.FileNames);
            }
        }

        internal void AddFiles(IEnumerable<string> filePaths)
        {
            foreach (string filePath in filePaths)
            {
                ProcessDescription pd = new ProcessDescription();
                // The preset is read once, here, so changing the combo later does not affect files
                // already queued.
                pd.Init(filePath, GetCodingSetting(filePath));
                TaskItem taskItem = new TaskItem(pd, new ProcessControl());
                // Each foreach iteration has its own taskItem variable, so each row's Cancel acts
                // on its own item.
                taskItem.ProcessControl.CancelClick += (sender, e) => CancelItem(taskItem);
                this.taskItems.Add(taskItem);
                this.flowLayoutPanelQueue.Controls.Add(taskItem.ProcessControl);
            }
            // Adding files while a job runs only queues them, because StartNext returns at once.
            StartNext();
            ShowStates();
        }

        private CodingSetting GetCodingSetting(string filePath)
        {
            switch (this.comboBoxPreset.SelectedIndex)
            {
                case 0:
                    return CodingSetting.GetSettindFast(filePath);
                case 2:
                    return CodingSetting.GetSettindHigh(filePath);
                default:
                    return CodingSetting.GetSettindMedium(filePath);
            }
        }

        /// <summary>
        /// Starts the first waiting item on a new Encoder when none runs; one Encoder runs one job.
        /// </summary>
        private void StartNext()
        {
            if (this.encoder != null)
                return;
            // Items that are not Waiting are skipped; if none is waiting, currentItem becomes null
            // and nothing starts.
            this.currentItem = this.taskItems.FirstOrDefault(t => t.ProcessDescription.State == ProcessState.Waiting);
            if (this.currentItem == null)
                return;
            this.encoder = new Encoder();
            // The handler is attached before Start, so a job that ends quickly still moves the
            // queue on.
            this.encoder.EncodingFinished += Encoder_EncodingFinished;
            this.encoder.Start(this.currentItem.ProcessDescription);
        }

        private void Encoder_EncodingFinished(object sender, EventArgs e)
        {
            // Raised on the encoding thread, so the queue moves on on the window's thread.
            this.BeginInvoke(new Action(() =>
            {
                // By the time this delegate runs, encoder may already have been cleared or
                // replaced, and a stale sender must not clear the newer one.
                if (sender == this.encoder)
                {
                    this.encoder = null;
                    StartNext();
                    ShowStates();
                }
            }));
        }

        private void CancelItem(TaskItem taskItem)
        {
            if (taskItem == this.currentItem && this.encoder != null)
            {
                // Cancel raises no EncodingFinished, so the next file is started here.
                this.encoder.Cancel();
                // Cleared before StartNext, which would otherwise return without starting
                // anything.
                this.encoder = null;
                StartNext();
            }
            else if (taskItem.ProcessDescription.State == ProcessState.Waiting)
            {
                // Marking it Cancelled is enough to make StartNext skip it.
                taskItem.ProcessDescription.State = ProcessState.Cancelled;
            }
            ShowStates();
        }

        private void ShowStates()
        {
            foreach (TaskItem taskItem in this.taskItems)
            {
                ProcessDescription pd = taskItem.ProcessDescription;
                switch (pd.State)
                {
                    case ProcessState.InProcess:
                        // Progress runs from 1 down to 0; before x264's first line there is none.
                        string time = taskItem == this.currentItem && this.encoder != null ? this.encoder.GetTime() : null;
                        // For example, GetPercentage 0.25 draws 0.75, which is 750 on the row's 0
                        // to 1000 bar.
                        taskItem.ProcessControl.ShowState(pd.State, time == null ? 0 : 1 - this.encoder.GetPercentage(), time ?? "Encoding");
                        break;
                    case ProcessState.Finished:
                        taskItem.ProcessControl.ShowState(pd.State, 1, pd.ResultPath == null ? "Finished" : "Finished: " + Path.GetFileName(pd.ResultPath));
                        break;
                    default:
                        // Waiting, Cancelled and any other state show the enum name with an empty
                        // bar.
                        taskItem.ProcessControl.ShowState(pd.State, 0, pd.State.ToString());
                        break;
                }
            }
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            ShowStates();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.encoder != null)
            {
                // The running job is stopped so it does not go on after the window closes; the
                // tests check that Cancel ends x264.
                this.encoder.Cancel();
                this.encoder = null;
            }
            Logger.SaveLog();
        }
    }
}
