/*
 * Integration tests that drive MainForm, Encoder, FPSDialog and Logger on real media that ffmpeg
 * makes in a fresh temporary folder, which is deleted afterwards. ffprobe reads the outputs back.
 * Encode starts one job and waits, pumping Windows messages, until EncodingFinished is raised or
 * the expected state is reached. Tests that need the image-sequence dialog answer it from the
 * whileRunning callback through Invoke. Several tests read the shared Paths.LogFile to check what
 * was logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _1ncoder;
using Xunit;

namespace VideoEncoder.Tests
{
    /// <summary>
    /// Each job as the program runs it, on media made with ffmpeg, through the tools in tools/.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "encoder-tests-" + Guid.NewGuid().ToString("N"));

        public JobTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the outputs, which are written beside their
            // sources in this folder.
            Directory.Delete(this.folder, true);
        }

        private static string Run(string tool, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe cannot
                // stall the tool.
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                // Any nonzero exit code fails the test.
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        /// <summary>
        /// Makes a file with ffmpeg in this test's folder and returns its path.
        /// </summary>
        private string Make(string name, string ffmpegArguments)
        {
            string path = Path.Combine(this.folder, name);
            // -nostdin stops ffmpeg from reading console input. The path is quoted so it may
            // contain spaces. A name with %04d makes numbered frames starting at 0001.
            Run("ffmpeg", "-nostdin -v error " + ffmpegArguments + " \"" + path + "\"");
            return path;
        }

        private static string Probe(string path, string entries)
        {
            // With -count_packets, nb_read_packets is available. csv=p=0 prints just the values,
            // comma-separated, for example "32,25/2,6" for width, rate and packet count.
            return Run("ffprobe", "-v error -count_packets -select_streams v:0 -show_entries " + entries + " -of csv=p=0 \"" + path + "\"");
        }

        private static void WaitFor(Func<bool> condition, int seconds = 120)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // The timeout is checked on every pass; the default is 120 seconds.
                Assert.True(DateTime.Now < end, "timed out");
                // Pumping messages lets work posted to this thread run while waiting, such as
                // MainForm's BeginInvoke.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// whileRunning runs after Start and before the wait; state is the state the job must end
        /// in.
        /// </summary>
        private static Encoder Encode(string path, CodingSetting setting, Action whileRunning = null, ProcessState state = ProcessState.Finished)
        {
            ProcessDescription pd = new ProcessDescription();
            pd.Init(path, setting);
            Encoder encoder = new Encoder();
            bool finished = false;
            encoder.EncodingFinished += (sender, e) => finished = true;
            encoder.Start(pd);
            if (whileRunning != null)
                whileRunning();
            WaitFor(() => finished);
            Assert.Equal(state, pd.State);
            return encoder;
        }

        private string Clip(string name)
        {
            // Ten 64x48 frames of MPEG-4 video at 25 fps, with no audio track.
            return Make(name, "-f lavfi -i testsrc=size=64x48:rate=25 -frames:v 10 -c:v mpeg4");
        }

        private static string StatusOf(Control row)
        {
            // Child controls are looked up by the Name their designer gives them.
            return row.Controls["labelStatus"].Text;
        }

        [Fact]
        public void TheWindowBeginsTheLogAndSavesItOnClose()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.Close();
            }

            // The form is already disposed here, so the log must have been written during Close.
            string log = File.ReadAllText(Paths.LogFile);
            Assert.Contains(DateTime.Now.ToLongDateString(), log);
        }

        [Fact]
        public void FilesEncodeOneAtATimeInTheOrderAddedBesideTheSource()
        {
            string clip = Clip("clip.avi");
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.AddFiles(new[] { clip, clip, clip });
                Control[] rows = form.Controls["flowLayoutPanelQueue"].Controls.Cast<Control>().ToArray();
                Assert.Equal(new[] { "clip.avi", "clip.avi", "clip.avi" }, rows.Select(r => ((ProcessControl)r).Title));
                // Only the first row is Encoding straight after AddFiles, because StartNext runs
                // synchronously inside it.
                Assert.Equal(new[] { "Encoding", "Waiting", "Waiting" }, rows.Select(StatusOf));

                // A waiting row that is cancelled is skipped.
                ((Button)rows[2].Controls["buttonCancel"]).PerformClick();
                // The second row starts only after the first one ends, so its finish means both
                // kept jobs are done.
                WaitFor(() => StatusOf(rows[1]).StartsWith("Finished"));

                // The second output gets " (1)" because clip.mp4 already exists beside the source.
                Assert.Equal(new[] { "Finished: clip.mp4", "Finished: clip (1).mp4", "Cancelled" }, rows.Select(StatusOf));
            }
            // Ordinal order puts "clip (1).mp4" first: at index 4, a space (32) sorts before a dot
            // (46).
            Assert.Equal(new[] { "clip (1).mp4", "clip.avi", "clip.mp4" }, Directory.GetFiles(this.folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            // Ten packets means all ten source frames were encoded.
            Assert.Equal("10", Probe(Path.Combine(this.folder, "clip (1).mp4"), "stream=nb_read_packets"));
            Assert.Contains("x264 [info]: profile High", File.ReadAllText(Paths.LogFile));
        }

        [Fact]
        public void ProgressComesFromTheX264ProgressLines()
        {
            Encoder encoder = Encode(Clip("clip.avi"), CodingSetting.GetSettindFast(null));

            // After the job ends, GetTime still returns the last x264 progress line: a percent,
            // then an h:mm:ss time.
            Assert.Matches(@"^\d+(\.\d+)?% \d+:\d\d:\d\d\s*$", encoder.GetTime());
            // The same done fraction that MainForm shows on a row.
            double done = 1 - encoder.GetPercentage();
            Assert.InRange(done, 0.0, 1.0);
        }

        [Fact]
        public void CancelKillsTheToolAndRemovesTheTempFiles()
        {
            // 300 frames at 1280x720 with High settings, so the job is still running when it is
            // cancelled.
            string clip = Make("big.avi", "-f lavfi -i testsrc2=size=1280x720:rate=25 -frames:v 300 -c:v mpeg4");
            ProcessDescription pd = new ProcessDescription();
            pd.Init(clip, CodingSetting.GetSettindHigh(clip));
            Encoder encoder = new Encoder();
            bool finished = false;
            encoder.EncodingFinished += (sender, e) => finished = true;
            encoder.Start(pd);
            // Waiting for the first progress line confirms that x264 is running.
            WaitFor(() => encoder.GetTime() != null);

            encoder.Cancel();

            Assert.Equal(ProcessState.Cancelled, pd.State);
            WaitFor(() => Process.GetProcessesByName("x264").Length == 0, 10);
            // The folder that holds the temporary script must be left empty.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(Paths.AvsScript)));
            // The pause gives any late EncodingFinished time to arrive before the check.
            Thread.Sleep(500);
            Assert.False(finished);
            Assert.Equal(new[] { clip }, Directory.GetFiles(this.folder));
        }

        /// <summary>
        /// Encodes the image at picked, answering the sequence dialog on its own thread.
        /// </summary>
        private static void EncodeImages(string picked, Action<FPSDialog> answer)
        {
            Encode(picked, CodingSetting.GetSettindFast(picked), () =>
            {
                FPSDialog dialog = null;
                WaitFor(() => (dialog = Application.OpenForms.OfType<FPSDialog>().FirstOrDefault()) != null);
                // The dialog's controls are touched on its own thread through Invoke.
                dialog.Invoke(new Action(() => answer(dialog)));
            });
        }

        [Fact]
        public void AnImageSequenceIsEncodedWithTheDialogsRangeFolderAndFrameRate()
        {
            Make("shot_%04d.png", "-f lavfi -i testsrc=size=64x48:rate=25 -frames:v 12");
            string copy = Directory.CreateDirectory(Path.Combine(this.folder, "copy")).FullName;
            Make("copy/shot_%04d.png", "-f lavfi -i testsrc=size=32x24:rate=25 -frames:v 12");
            // A frame from the middle is picked, yet the dialog still offers the whole range 1 to
            // 12.
            string picked = Path.Combine(this.folder, "shot_0007.png");
            EncodeImages(picked, dialog =>
            {
                Assert.Equal(1, dialog.From);
                Assert.Equal(12, dialog.To);
                ((NumericUpDown)dialog.Controls["numericUpDownFrom"]).Value = 3;
                ((NumericUpDown)dialog.Controls["numericUpDownTo"]).Value = 8;
                dialog.Controls["textBoxDir"].Text = copy;
                dialog.Controls["textBoxFps"].Text = "12,5";
                ((Button)dialog.Controls["buttonOK"]).PerformClick();
            });

            string mp4 = Path.ChangeExtension(picked, ".mp4");
            // Width 32 shows the frames came from the copy folder. 25/2 is the 12.5 fps typed with
            // a decimal comma. Frames 3 to 8 inclusive give 6 packets. The MP4 lands beside the
            // picked frame.
            Assert.Equal("32,25/2,6", Probe(mp4, "stream=width,r_frame_rate,nb_read_packets"));
        }

        [Fact]
        public void OnlyTheSequencesOwnFramesSetItsRange()
        {
            Make("%04d.png", "-f lavfi -i testsrc=size=64x48:rate=25 -frames:v 10");
            Make("0099.jpg", "-f lavfi -i testsrc=size=64x48 -frames:v 1");
            // A frame with a different extension and a file that is not a frame share the folder.
            File.WriteAllText(Path.Combine(this.folder, ".directory"), "");
            string picked = Path.Combine(this.folder, "0001.png");
            EncodeImages(picked, dialog =>
            {
                Assert.Equal(1, dialog.From);
                Assert.Equal(10, dialog.To);
                ((Button)dialog.Controls["buttonOK"]).PerformClick();
            });
            // Ten packets show that 0099.jpg did not widen the range to 99.
            Assert.Equal("10", Probe(Path.ChangeExtension(picked, ".mp4"), "stream=nb_read_packets"));
        }

        [Fact]
        public void ASourceWithAudioGoesThroughTheAudioBatchFile()
        {
            // Adds 0.4 seconds of sine tone as PCM audio in the AVI.
            string clip = Make("sound.avi", "-f lavfi -i testsrc=size=64x48:rate=25 -f lavfi -i sine -frames:v 10 -t 0.4 -c:v mpeg4 -c:a pcm_s16le");

            // Mono starts no .bat file, so the audio encode fails with a logged error and no MP4.
            Encode(clip, CodingSetting.GetSettindFast(clip), null, ProcessState.Failed);

            Assert.Contains("mus.bat", File.ReadAllText(Paths.LogFile));
            // A failed audio step leaves nothing beside the source.
            Assert.Equal(new[] { clip }, Directory.GetFiles(this.folder));
        }

        [Fact]
        public void ALogOverFiveMiBIsStartedAfresh()
        {
            // 5242881 is 5 MiB (5 × 1048576 = 5242880) plus one byte.
            File.WriteAllText(Paths.LogFile, new string('x', 5242881));

            Logger.BeginLog();
            Logger.Add("after the start");
            Logger.SaveLog();

            string log = File.ReadAllText(Paths.LogFile);
            // None of the old content survives the new start.
            Assert.DoesNotContain("xxx", log);
            Assert.Contains("after the start", log);
        }
    }
}
