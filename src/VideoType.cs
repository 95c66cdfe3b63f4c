/*
 * Classifies an input path by its file extension into one of the formats GetAvsForFile handles,
 * with Other for anything else. The comparison ignores case, so ".PNG" and ".png" are the same.
 */
using System;
using System.IO;

namespace _1ncoder
{
    class VideoType 
    {
        public enum Format { Avi, Avs, Vpy, Png, Wav, Other };
        
        public static Format GetFormatByPath(string filePath)
        {
            Format res;
            // A null path makes ToLower throw, and the catch turns this into Other, as it does for
            // any other exception here.
            try
            {
                switch (Path.GetExtension(filePath).ToLower())
                {
                    case ".avi": res = Format.Avi;
                        break;
					case ".vpy": res = Format.Vpy;
                        break;
                    case ".avs": res = Format.Avs;
                        break;
                    case ".wav": res = Format.Wav;
                        break;
                    // Every still-image extension maps to Png, which GetAvsForFile treats as a
                    // numbered image sequence.
                    case ".png": case ".tif": case ".tiff": case ".bmp": case ".jpg": case ".jpeg": case ".tga": case ".raw": case ".exr": case ".psd": case ".hdr":
                        res = Format.Png;
                        break;
                    default: res = Format.Other;
                        break;
                }
            }
            catch
            {
                res = Format.Other;
            }

            return res;
        }
        
    }
}
