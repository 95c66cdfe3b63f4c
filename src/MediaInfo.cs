/*
 * Starts the MediaInfo tool as a hidden process to read a video's frame rate as text, and turns
 * such text into a number. GetFrameRate returns the raw output, which ParseString then converts.
 * The process runs at idle priority, and its output is read to the end before waiting for exit.
 */
using System.Diagnostics;
using System.Globalization;

namespace _1ncoder
{
    class MediaInfo
    {
        public static string GetFrameRate(string filePath)
        {
            ProcessStartInfo pi = new ProcessStartInfo()
            {
                Arguments = "\"--Inform=Video;%FrameRate%\" " + Paths.Wrap(filePath),
                UseShellExecute = false,
                FileName = Paths.ToolMediaInfo,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            Process p = new Process()
            {
                StartInfo = pi
            };
            p.Start();
            p.PriorityClass = ProcessPriorityClass.Idle;
            // Reading all output before WaitForExit keeps the child from blocking on a full pipe,
            // and Trim drops the trailing newline.
            string frameRateString = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            p.StandardOutput.Dispose();
            p.Dispose();

            return frameRateString;
        }

        public static double ParseString(string str)
        {
            double d;

            // The tools write '.' decimals, so the first parse reads them whatever the culture;
            // text that fails is retried in the current culture with ',' for '.'.
            if (!double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                if (!double.TryParse(str.Replace('.', ','), out d))
                {
                    // A value such as "23.976" parses on the first try; text that is not a number,
                    // such as "N/A", fails both parses and becomes 1.0.
                    d = 1.0;
                }
            }

            return d;
        }
    }
}
