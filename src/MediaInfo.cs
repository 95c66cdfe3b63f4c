using System.Diagnostics;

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
            // The priority can only be set after Start, once the process exists.
            p.PriorityClass = ProcessPriorityClass.Idle;
            // Reading all output before waiting avoids a stall if the tool fills the redirected
            // pipe.
            string frameRateString = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            
            return frameRateString;
        }

        public static double ParseString(string str)
        {
            double d;

            // The first parse uses the current culture; on a comma-decimal culture "23.976" fails
            // and is retried as "23,976".
            if (!double.TryParse(str, out d))
            {
                if (!double.TryParse(str.Replace('.', ','), out d))
                {
                    // Text that parses neither way gives 1.0, so callers never get zero or NaN
                    // from here.
                    d = 1.0;
                }
            }

            return d;
        }
    }
}
