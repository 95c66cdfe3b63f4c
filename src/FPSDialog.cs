using System;
using System.Windows.Forms;

namespace _1ncoder
{
    /// <summary>
    /// Asks for the frame rate, width, frame range, flip, alpha and WAV of an image sequence.
    /// </summary>
    public partial class FPSDialog : Form
    {
        /// <summary>
        /// The WAV to dub under the sequence, or null; static, so the path carries over to the next
        /// sequence.
        /// </summary>
        public static string Audio { get; set; }

        public int From { get; set; }
        public int To { get; set; }
        public string dir { get; set; }
        public string FPS { get; private set; }
        public string WIDTH { get; private set; }
        public bool VerticalFlip { get; private set; }

        public FPSDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts From, To, dir and the current Audio into the controls; call after setting them.
        /// </summary>
        public void Init()
        {
            this.numericUpDownFrom.Value = this.From;
            this.numericUpDownTo.Value = this.To;
            this.textBoxDir.Text = this.dir;
            this.textBoxAudio.Text = Audio;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.From = (int)this.numericUpDownFrom.Value;
            this.To = (int)this.numericUpDownTo.Value;
            this.dir = this.textBoxDir.Text;
            this.FPS = this.textBoxFps.Text;
            this.WIDTH = this.textBoxWidth.Text;
            this.VerticalFlip = this.checkBoxFlip.Checked;
            Audio = this.textBoxAudio.Text.Length == 0 ? null : this.textBoxAudio.Text;
        }
    }
}
