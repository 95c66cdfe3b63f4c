/*
 * Runs one encode job on a background thread and reports progress and completion back to its
 * caller. The thread writes an AviSynth script, runs each x264 pass as a child process, and
 * encodes audio through a generated batch file when the audio marker file is non-empty. It then
 * muxes the results with MP4Box into a new mp4 path and raises EncodingFinished. Progress is
 * parsed from x264's stderr lines into fields that GetPercentage and GetTime read under
 * lock(this). Cancel aborts the thread and kills whichever child process is running at that
 * moment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace _1ncoder
{
    internal class Encoder
    {
        /// <summary>
        /// Once this is set, any further Start call is ignored.
        /// </summary>
        private Thread encodingThread;
        /// <summary>
        /// The child process currently running, guarded by lock(this) so that Cancel can kill it
        /// while StartToolProcess is blocked waiting on it.
        /// </summary>
        private Process tool;

        private ProcessDescription processDescription;

        public event EventHandler<EventArgs> EncodingFinished;

        /// <summary>
        /// Saves the log and clears temp files first, so leftovers from an earlier job are not
        /// mistaken for this job's raw, audio or marker files.
        /// </summary>
        public void Start(ProcessDescription pd)
        {
            if (encodingThread == null)
            {
                Logger.SaveLog();
                Paths.RemoveTempFiles();
                processDescription = pd;
                encodingThread = new Thread(Encoding);
                encodingThread.SetApartmentState(ApartmentState.STA);
                encodingThread.Start();

                processDescription.State = ProcessState.InProcess;
            }
        }

        /// <summary>
        /// The thread is aborted before the tool is killed, so it cannot go on to launch the next
        /// step. Because an abort skips the thread's own cleanup, this method saves the log and
        /// removes temp files itself.
        /// </summary>
        public void Cancel()
        {
            if (encodingThread != null)
            {
                encodingThread.Abort();
                lock (this)
                {
                    if (tool != null && !tool.HasExited)
                    {
                        tool.Kill();
                        tool.Dispose();
                        tool = null;
                    }
                }
                processDescription.State = ProcessState.Cancelled;
                Logger.SaveLog();
                Paths.RemoveTempFiles();
            }
        }

        /// <summary>
        /// Static, so it is shared by every Encoder instance.
        /// </summary>
        private static double percentage;
        public static string Percent;

        private double fps;
        public string time;
        /// <summary>
        /// Zero-based index of the current pass, used by the progress formula.
        /// </summary>
        private int pass = 0;

        private void Encoding()
        {
            try
            {
                CreateAVS();

                // PROCESSOR_ARCHITEW6432 is set when a 32-bit process runs on 64-bit Windows, so
                // either test means the operating system is 64-bit.
                if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine) == "AMD64" || Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432", EnvironmentVariableTarget.Machine) == "AMD64")
                {
                    for (int i = 0; i < processDescription.CodingSettings.X264Passes64.Length; i++)
                    {
                        pass = i;
                        StartToolProcess(Paths.ToolAVS4x264, processDescription.CodingSettings.X264Passes64[i], true);
                    }
                }
                else
                {
                    for (int i = 0; i < processDescription.CodingSettings.X264Passes.Length; i++)
                    {
                        pass = i;
                        StartToolProcess(Paths.ToolX264, processDescription.CodingSettings.X264Passes[i], true);
                    }
                }

                // With audio, MP4Box muxes video and audio together, or audio alone when the raw
                // video is missing or empty; without audio, it muxes the video alone.
                if (HasAudio())
                {
                    CreateAAC();

                    FileInfo rawFileInfo = new FileInfo(Paths.RawFile);

                    if (rawFileInfo.Exists && rawFileInfo.Length > 0)
                    {
                        MuxingAudioVideo();
                    }
                    else
                    {
                        MuxingAudio();
                    }
                }
                else
                {
                    MuxingVideo();
                }
                processDescription.State = ProcessState.Finished;
            }
            catch (Exception e)
            {
                // ThreadAbortException is rethrown automatically when this catch ends, so a
                // cancelled run never reaches the cleanup below.
                Logger.Add(e.Message);
                // A cancel aborts this thread and sets the state itself.
                if (!(e is ThreadAbortException))
                    processDescription.State = ProcessState.Failed;
            }
            // Runs after both success and failure, before listeners are told the job ended.
            Logger.SaveLog();
            Paths.RemoveTempFiles();
            if (EncodingFinished != null)
                EncodingFinished(this, new EventArgs());
        }

        /// <summary>
        /// The -itags option writes an encoder tag carrying the application's product version into
        /// the mp4.
        /// </summary>
        private void MuxingAudioVideo()
        {
            processDescription.ResultPath = Paths.GetNewMp4File(processDescription.FilePath);
            StartToolProcess(Paths.ToolMp4Box,
                string.Format("-add {0} -add {1} -itags encoder=\"1ncoder {3}\" {2}", Paths.Wrap(Paths.RawFile), Paths.Wrap(Paths.M4AFile), Paths.Wrap(processDescription.ResultPath), Application.ProductVersion),true);
        }

        private void MuxingVideo()
        {
            processDescription.ResultPath = Paths.GetNewMp4File(processDescription.FilePath);
            StartToolProcess(Paths.ToolMp4Box,
                string.Format("-add {0} -itags encoder=\"1ncoder {2}\" {1}", Paths.Wrap(Paths.RawFile), Paths.Wrap(processDescription.ResultPath), Application.ProductVersion), true);
        }

        private void MuxingAudio()
        {
            processDescription.ResultPath = Paths.GetNewMp4File(processDescription.FilePath);
            StartToolProcess(Paths.ToolMp4Box,
                string.Format("-add {0} -itags encoder=\"1ncoder {2}\" {1}", Paths.Wrap(Paths.M4AFile), Paths.Wrap(processDescription.ResultPath), Application.ProductVersion), true);
        }

        private bool HasAudio()
        {
            FileInfo fi = new FileInfo(Paths.HasAudio);
            return fi.Exists && fi.Length > 0;
        }

        private bool CreateAVS()
        {
            // The script is written in code page 1251.
            File.WriteAllText(Paths.AvsScript, AvsGenerator.GetAvsForFile(processDescription), System.Text.Encoding.GetEncoding(1251));
            FileInfo fi = new FileInfo(Paths.AvsScript);
            return fi.Exists && fi.Length > 0;
        }

        /// <summary>
        /// The batch file changes to the parent of its own folder and pipes avs2pipemod's 16-bit
        /// WAV output into neroAacEnc reading stdin (-if -). The placeholders %~1 and %~2 are the
        /// script and m4a paths with their quotes stripped.
        /// </summary>
        private bool CreateAAC()
        {
            #region forBat

            string avs2PipeModPath = "avs2pipemod.exe";
            string neroAacPath = "neroAacEnc.exe";
            string readTags = @"-extwav=16bit ""%~1""";
            string neroOptions = string.Format("-ignorelength {0} -if - -of \"%~2\"", processDescription.CodingSettings.NeroAAC);
            var file = new StreamWriter(Paths.MuS);
            file.WriteLine(@"echo off & cd/d %~dp0 & cd..");

            file.WriteLine(string.Format("{0} {1} | {2} {3}", avs2PipeModPath, readTags, neroAacPath, neroOptions));
            file.Close();

            #endregion

            StartToolProcess(Paths.MuS, string.Format(@"""{0}"" ""{1}""", Paths.AvsScript, Paths.M4AFile), true);

            FileInfo fi = new FileInfo(Paths.M4AFile);
            return fi.Exists && fi.Length > 0;
        }

        public double GetPercentage()
        {
            lock (this)
            {
                return percentage;
            }
        }

        public string GetTime()
        {
            lock (this)
            {
                return time;
            }
        }

        /// <summary>
        /// Blocks the encoding thread until the tool exits. The child runs at Idle priority so the
        /// desktop stays responsive.
        /// </summary>
        private void StartToolProcess(string path, string arguments, bool isOutInfo = false)
        {
            ProcessStartInfo psi = new ProcessStartInfo
            {
                Arguments = arguments,
                UseShellExecute = false,
                FileName = path,
                CreateNoWindow = true,
                RedirectStandardError = isOutInfo
            };
            lock (this)
            {
                tool = new Process { StartInfo = psi };
                // The handler is attached before Start so that no early stderr line is missed.
                if (isOutInfo)
                {
                    tool.ErrorDataReceived += ErrorDataReceived;
                }
                tool.Start();
                tool.PriorityClass = ProcessPriorityClass.Idle;
            }
            if (isOutInfo)
            {
                tool.BeginErrorReadLine();
            }
            // After BeginErrorReadLine, the parameterless WaitForExit also waits until the
            // redirected stderr has been fully delivered.
            tool.WaitForExit();
            lock (this)
            {
                tool.Dispose();
                tool = null;
            }
        }

        /// <summary>
        /// Only lines containing " kb/s, eta " count as progress. Take "[12.3%] 300/2440 frames,
        /// 45.67 fps, 900.1 kb/s, eta 0:01:20": p is "12.3", skipping the bracket at index 0, and
        /// eta is " 0:01:20". The fps value "45.67" is read back from the space before " fps, ".
        /// </summary>
        private void ErrorDataReceived(object sender,DataReceivedEventArgs e)
        {
            if (e.Data != null && e.Data.Contains(" kb/s, eta "))
            {
                int startIndex = 1;
                int endIndex = e.Data.IndexOf('%');
                int startEta = e.Data.IndexOf(" eta ");
                string p = e.Data.Substring(startIndex, endIndex - startIndex);
                string eta = e.Data.Substring(startEta + 4);
                endIndex = e.Data.IndexOf(" fps, ");
                startIndex = e.Data.LastIndexOf(' ', endIndex - 1);
                Percent = p;
                string f = e.Data.Substring(startIndex + 1, endIndex - startIndex - 1);
                lock (this)
                {
                    // Stores the fraction still left, not the part done. With one pass at 12.3%,
                    // it gives 1 - 0 - 0.123 = 0.877; with two passes, the second one at 50% gives
                    // 1 - 0.5 - 0.25 = 0.25.
                    percentage = 1 - 1.0 * pass / processDescription.CodingSettings.X264Passes.Length -
                                 MediaInfo.ParseString(p) * 0.01 / processDescription.CodingSettings.X264Passes.Length;
                    fps = MediaInfo.ParseString(f);
                    // With the example above, time becomes "12.3% 0:01:20".
                    time = Percent + "%" + eta;
                }
            }
            // Every stderr line is logged, whether it is a progress line or not.
            Logger.Add(e.Data);
        }
    }
}
