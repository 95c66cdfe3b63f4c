/*
 * Builds the text of an AviSynth script for one input file. GetAvsForFile picks a fixed chain of
 * script fragments by the file's format. For video input the chain is a source call, an audio rate
 * cap, an audio check, a frame-rate line from GetAssumeFPS for AVI and VPY only, a resize into g,
 * a YV12 conversion and a last line returning g. WAV input yields an audio-only clip v instead.
 * For still images, GenerateAvsForImageSequense finds the numbered sibling files, lets an
 * FPSDialog adjust range, folder, frame rate, width, flip and alpha, and writes its own
 * ImageSource line and resize. The fragments hand clips on through the script variables v and g,
 * so their order matters.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace _1ncoder
{
    class AvsGenerator
    {
        static string WavSource = "v = audiodub(v,wavsource({0}))\r\n";
        /// <summary>
        /// Each source fragment takes the wrapped path as {0} and leaves the loaded clip in v.
        /// </summary>
        static string AviSource = "v = AVISource({0})\r\n";
        static string AvsSource = "v = Import({0})\r\n";

        /// <summary>
        /// Caps the audio rate at 48000: a 96000 Hz track is resampled to 48000, while 44100 is
        /// kept as it is.
        /// </summary>
        static string AudRate = "R=(v.AudioRate>48000)?48000:v.AudioRate \r\nv = v.ResampleAudio(R)\r\n";
        const string WavOnlySource = "v = wavsource({0})\r\n";
        static string AssumeFPS = "v = v.AssumeFPS({0})\r\nv\r\n";
        /// <summary>
        /// Only RGB clips are converted, with the Rec709 matrix from 1280x720 up and Rec601 below.
        /// Clips that are already YUV pass through unchanged.
        /// </summary>
        static string Yv12Convert = "g = IsRGB(g) ? (g.Height >= 720 && g.Width >= 1280 ? g.ConvertToYV12(matrix=\"Rec709\") : g.ConvertToYV12(matrix=\"Rec601\") ) : g\r\n";
        static string ReturnVideo = "g\r\n";
        /// <summary>
        /// When v has audio, WriteFileStart writes the result of HasAudio(v) to audio.txt as the
        /// script loads.
        /// </summary>
        static string hasaudio = "v = HasAudio(v) ? (WriteFileStart(v, \"audio.txt\", \"HasAudio(v)\")) : v\r\n";
        /// <summary>
        /// Same as hasaudio, plus a bare v line so an audio-only script returns v.
        /// </summary>
        static string hasaudioAndReturn = "v = HasAudio(v) ? (WriteFileStart(v, \"audio.txt\", \"HasAudio(v)\")) : v\r\nv";
        /// <summary>
        /// Caps the width at the source width, keeps the aspect ratio, then trims the width to a
        /// multiple of 4 and the height to an even number. For example, 1366x768 gives CW=2 and
        /// CH=0, so the result is 1364x768.
        /// </summary>
        static string resample = "W=v.Width\r\nW=(W>v.Width)?v.Width:W\r\nH=W*v.Height/v.Width\r\nCW=(W%4)\r\nCH=(H%2)\r\ng = v.Spline64Resize(W-CW,H-CH)\r\n";
               
        /// <summary>
        /// Возвращает содержимое avs-скрипта для входного файла pd
        /// </summary>        
        public static string GetAvsForFile(ProcessDescription pd)
        {
            StringBuilder script = new StringBuilder();

            // Format.Other matches no case, so nothing is appended and the method returns "".
            switch (VideoType.GetFormatByPath(pd.FilePath))
            {
                case VideoType.Format.Avi:                    
                    script.AppendFormat(AviSource, Paths.Wrap(pd.FilePath));
                    script.Append(AudRate);
					script.Append(hasaudio);
                    // Only the AVI and VPY branches retime the clip. An imported AVS script keeps
                    // its own rate.
                    script.Append(GetAssumeFPS(pd.FilePath));
                    script.Append(resample);
                    script.Append(Yv12Convert);
                    script.Append(ReturnVideo);
                    break;
				case VideoType.Format.Vpy:
					script.AppendFormat(AviSource, Paths.Wrap(pd.FilePath));
                    script.Append(AudRate);
					script.Append(hasaudio);
                    script.Append(GetAssumeFPS(pd.FilePath));
                    script.Append(resample);
                    script.Append(Yv12Convert);
                    script.Append(ReturnVideo);
                    break;
                case VideoType.Format.Avs:
                    
                    script.AppendFormat(AvsSource, Paths.Wrap(pd.FilePath));
                    script.Append(AudRate);
					script.Append(hasaudio);
                    script.Append(resample);
                    script.Append(Yv12Convert);
                    script.Append(ReturnVideo);
                    break;
                case VideoType.Format.Png:
                    // The image part already defines v, caps its audio rate and builds g, so only
                    // the audio check, conversion and return follow.
                    script.Append(GenerateAvsForImageSequense(pd));
					script.Append(hasaudio);
                    script.Append(Yv12Convert);
                    script.Append(ReturnVideo);
                    break;

                case VideoType.Format.Wav:
                    // A WAV file becomes the whole clip, with no video steps; hasaudioAndReturn
                    // ends the script with v.
                    script.AppendFormat(WavOnlySource, Paths.Wrap(pd.FilePath));
                    script.Append(AudRate);
					script.Append(hasaudioAndReturn);
                    break;
            }
            return script.ToString();
        }
        
        /// <summary>
        /// Возвращает строку с вызовом avisynth-функции для перепокадровки в целевой FPS.
        /// </summary>        
        static String GetAssumeFPS(string filePath)
        {
            string res = "";
            // The rate is matched as exact text with three decimals, so "25" would not hit the
            // "25.000" case and falls to default.
            string fps = MediaInfo.GetFrameRate(filePath);
            switch (fps)
            {
                case "23.976": res = String.Format(AssumeFPS, "\"ntsc_round_film\"");
                    break;
                case "24.000": res = String.Format(AssumeFPS, "\"film\"");
                    break;
                case "25.000": res = String.Format(AssumeFPS, "\"pal_film\"");
                    break;
                case "29.970": res = String.Format(AssumeFPS, "\"ntsc_round_video\"");
                    break;
                case "50.000": res = String.Format(AssumeFPS, "\"pal_double\"");
                    break;
                case "59.940": res = String.Format(AssumeFPS, "\"ntsc_round_double\"");
                    break;
                case "30.000": res = String.Format(AssumeFPS, 30);
                    break;
                case "60.000": res = String.Format(AssumeFPS, 60);
                    break;
                // With no rate reported, res stays "" and the script has no AssumeFPS line.
                case "": 
                    break;
                default:
                    // Any other rate is passed on verbatim, e.g. "12.500" gives
                    // v.AssumeFPS(12.500).
                    res = String.Format(AssumeFPS, fps);
                    break;
            }
            return res;
        }
        /// <summary>
        /// Builds an ImageSource call over the files in the folder named by the prefix and a number,
        /// with the picked file's extension.
        /// </summary>
        static string GenerateAvsForImageSequense(ProcessDescription pd)
        {
            string dir = System.IO.Path.GetDirectoryName(pd.FilePath);
            string fileName = System.IO.Path.GetFileNameWithoutExtension(pd.FilePath);
            string ext = System.IO.Path.GetExtension(pd.FilePath);
            // найдём число в конце имени файла
            string numbers = GetEndedNumbers(fileName);
            // For "shot_0012", numbers is "0012" and commonPattern is "shot_".
            string commonPattern = fileName.Substring(0, fileName.Length - numbers.Length);
         
            string[] files = new string[0];
            if (dir != null)
            {
                // Lists every file with the prefix and the same extension, e.g. "shot_*.png".
                // Names that do not fit the frame pattern are filtered below.
                files = System.IO.Directory.GetFiles(dir, commonPattern + "*" + ext);
            }

            bool zeros = false;
            int count = 0;
            // If no file qualifies, these extremes go to the dialog unchanged.
            int min = Int32.MaxValue;
            int max = Int32.MinValue;
            string directory = System.IO.Path.GetDirectoryName(pd.FilePath);
            
            foreach (string file in files)
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(file);
                // For "shot_a1", numbers is "1" and the length 7 is not 5+1, so that file is
                // skipped.
                numbers = GetEndedNumbers(name);
                int n;
                // A frame's name is the prefix and its number with nothing between them.
                if (name.Length == commonPattern.Length + numbers.Length && Int32.TryParse(numbers, out n))
                {
                    // The first zero-padded number sets the pad width. For "0001" through "0120",
                    // count is 4 and the pattern becomes %04d.
                    if (!zeros && numbers.Length > 1 && numbers[0] == '0')
                    {
                        zeros = true;
                        count = numbers.Length;
                    }
                    min = System.Math.Min(min, n);
                    max = System.Math.Max(max, n);
                }
            }
            
            // The dialog can override the range and folder found above; its values are used from
            // here on.
            var win = new FPSDialog(){From = min, To = max, dir = directory}; win.Init(); win.ShowDialog();
            string fps = win.FPS;
            string width = win.WIDTH;
            min = win.From;
            max = win.To;
            directory = win.dir;
            double d;
            // Takes '.' or ',' as the decimal separator whatever the culture; d falls back to 24.0
            // if the text is no number.
            if (!Double.TryParse(fps.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                d = 24.0;
            }
            string verticalFlip = "";
            if (win.VerticalFlip)
            {
                verticalFlip = ".FlipVertical()";
            }
            bool hasAlphaChannel = win.checkBoxAlpha.Checked;
            bool premultipliedAlphaChannel = win.checkBoxPremultipliedAlpha.Checked;
            bool hasSound = FPSDialog.Audio != null;
            StringBuilder result = new StringBuilder();
            string channel = "";
            if (hasAlphaChannel) channel = ", pixel_type = \"rgb32\"";
            // The invariant culture always writes '.', so "23,976" in the dialog ends up as 23.976
            // in the script.
            string rate = d.ToString(CultureInfo.InvariantCulture);
            if (zeros)
            {
                 // For the example this gives ImageSource("dir\shot_%04d.png", 1, 120, 24),
                 // followed by the rgb32 argument inside the call and .FlipVertical() after it
                 // when chosen.
                 result.AppendFormat("v = ImageSource(\"{0}{1}%0{2}d{6}\", {3}, {4}, {5}{8}){7}\n",
                                     directory + System.IO.Path.DirectorySeparatorChar, commonPattern, count, min, max, rate, ext, verticalFlip, channel);
            }
            else
            {
                 result.AppendFormat("v = ImageSource(\"{0}{1}%d{5}\", {2}, {3}, {4}{7}){6}\n",
                                     directory + System.IO.Path.DirectorySeparatorChar, commonPattern, min, max, rate, ext, verticalFlip, channel);
            }
            // Premultiplied colour is already laid over black, so only straight alpha goes through
            // Layer.
            if (hasAlphaChannel && !premultipliedAlphaChannel)
            {
                result.AppendLine("b = BlankClip(v, color=$000000)");
                result.AppendLine("v = Layer(b, v)");
            }

            if (hasSound)
            {
                // The audio file comes from the dialog's static Audio and is dubbed onto v before
                // the rate cap.
                result.AppendLine("v = audiodub(v,wavsource(" + Paths.Wrap(FPSDialog.Audio) + "))");
            }

            // The audio rate is capped before the resize, as in the other branches, so g keeps it.
            result.Append(AudRate);
            // The same resize as the resample fragment, except that the start width is the
            // dialog's text, taken verbatim.
            result.AppendLine("W=" + width + "\r\n" +
               "W=(W>v.Width)?v.Width:W\r\n" +
               "H=W*v.Height/v.Width\r\n" +
               "CW=(W%4)\r\n" +
               "CH=(H%2)\r\n" +
               "g = v.Spline64Resize(W-CW,H-CH)");
               
            return result.ToString();
        }

        /// <summary>
        /// Returns the trailing digits, or "" when there are none or the input is empty.
        /// </summary>
        static string GetEndedNumbers(string input)
        {
            int start = input.Length;
            // Stops at index 0 so an empty or all-digit name does not read before the start.
            while (start > 0)
            {
                if (!Char.IsDigit(input, start - 1)) break;
                start--;
            }
            // For "img007" the loop stops at index 3 and returns "007"; for "img" it returns "".
            return input.Substring(start, input.Length - start);          
        }        
    }
}
