/*
 * Builds absolute paths under the application's tools folder for the helper programs, the temp
 * files and the log. It also quotes paths for command lines and deletes files, logging errors
 * instead of throwing. It keeps a list of extra temp files and picks an unused name for the output
 * mp4. RemoveTempFiles deletes the fixed temp files first and then every registered one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace _1ncoder
{
    class Paths
    {
        /// <summary>
        /// Paths are only ever added, so a later RemoveTempFiles tries them again; files already
        /// gone are skipped by the existence check.
        /// </summary>
        private static readonly List<string> TempFiles = new List<string>();

        public static string AvsScript
        {
            get { return Application.StartupPath + @"\tools\temp\temp.avs"; }
        }
        public static string LogFile
        {
            get { return Application.StartupPath + @"\tools\log.txt"; }
        }
        public static string MuS
        {
            get { return Application.StartupPath + @"\tools\temp\mus.bat"; }
        }
        public static string HasAudio
        {
            get { return Application.StartupPath + @"\tools\temp\audio.txt"; }
        }
        public static string M4AFile
        {
            get { return Application.StartupPath + @"\tools\temp\audio.m4a"; }
        }
        public static string RawFile
        {
            get { return Application.StartupPath + @"\tools\temp\video.264"; }
        }
        public static string ToolAVS4x264
        {
            get { return Application.StartupPath + @"\tools\avs4x26x.exe"; }
        }
        public static string ToolX264
        {
            get
            {
                 string envArch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                 string envArchW6432 = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432", EnvironmentVariableTarget.Machine);
                 // Checking both variables selects the 64-bit x264 build when either reports
                 // AMD64; otherwise x264.exe is used.
                 if (envArch == "AMD64" || envArchW6432 == "AMD64")
                 {
                     return Application.StartupPath + @"\tools\x264_64.exe";
                 }
                 
                 return Application.StartupPath + @"\tools\x264.exe";
            }
        }
        public static string ToolMediaInfo
        {
            get { return Application.StartupPath + @"\tools\MediaInfo.exe"; }
        }
        public static string ToolMp4Box
        {
            get { return Application.StartupPath + @"\tools\MP4Box.exe"; }
        }

        public static string Wrap(string path)
        {
            // The quotes keep a path with spaces together as one command-line argument.
            return string.Format("\"{0}\"", path);
        }
        /// <summary>
        /// Errors such as a locked file are logged, not thrown, so cleanup of the remaining files
        /// continues.
        /// </summary>
        public static void RemoveFileSafety(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex.Message);
            }
        }
        public static void AddTempPath(string filePath)
        {
            TempFiles.Add(filePath);
        }
        public static void RemoveTempFiles()
        {
            Paths.RemoveFileSafety(Paths.AvsScript);
            Paths.RemoveFileSafety(Paths.HasAudio);
            Paths.RemoveFileSafety(Paths.M4AFile);
            Paths.RemoveFileSafety(Paths.RawFile);
            Paths.RemoveFileSafety(Paths.MuS);

            foreach (string tempFile in TempFiles)
            {
                RemoveFileSafety(tempFile);
            }
        }

        public static string GetNewMp4File(string filePath)
        {
            string sourceDir = Path.GetDirectoryName(filePath);
            // GetDirectoryName leaves off the trailing separator except at a drive root, so one is
            // added only when missing; "D:\v\a.avi" gives "D:\v\" and then "D:\v\a".
            if (sourceDir[sourceDir.Length - 1] != Path.DirectorySeparatorChar)
            {
                sourceDir += Path.DirectorySeparatorChar;
            }
            string fileNameWithoutExtension = sourceDir + Path.GetFileNameWithoutExtension(filePath);

            string destMp4FilePath = fileNameWithoutExtension + ".mp4";
            int number = 1;
            // If a.mp4 and "a (1).mp4" both exist, the loop tries "a (1).mp4", then "a (2).mp4",
            // and returns that first free name.
            while (File.Exists(destMp4FilePath))
            {
                destMp4FilePath = string.Format("{0} ({1}){2}", fileNameWithoutExtension, number, ".mp4");
                number++;
            }

            return destMp4FilePath;
        }
    }
}
