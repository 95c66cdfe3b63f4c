/*
 * Collects log lines in an in-memory buffer and appends them to the log file only when SaveLog is
 * called. BeginLog deletes an oversized log file and then records the current date and time. Add
 * and SaveLog share one lock, so lines added while a save runs wait for it.
 */
using System;
using System.IO;
using System.Text;

namespace _1ncoder
{
    class Logger
    {
        private static StringBuilder logBuilder = new StringBuilder();
        // A fixed lock object, since SaveLog replaces logBuilder.
        private static readonly object logLock = new object();

        public static void BeginLog()
        {
            if (File.Exists(Paths.LogFile))
            {
                FileInfo fi = new FileInfo(Paths.LogFile);
                // 5242880 bytes is 5 MiB; a larger file is deleted, so the next SaveLog starts a
                // fresh file.
                if (fi.Length > 5242880)
                {
                    File.Delete(Paths.LogFile);
                }
            }
            
            Add(DateTime.Now.ToLongDateString());
            Add(DateTime.Now.ToLongTimeString());
        }

        public static void Add(string message)
        {
            lock (logLock)
            {
                logBuilder.AppendLine(message);
            }
        }

        public static void SaveLog()
        {
            try
            {
                lock (logLock)
                {
                    File.AppendAllText(Paths.LogFile, logBuilder.ToString(), Encoding.UTF8);
                    // The buffer is replaced only after the append succeeds; if the write throws,
                    // the old text stays and the error is added after it, so the next SaveLog
                    // tries to write both.
                    logBuilder = new StringBuilder();
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex.Message);
            }
        }
    }
}
