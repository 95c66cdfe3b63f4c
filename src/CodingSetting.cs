/*
 * Builds three fixed encoding presets, each holding one x264 argument string for running x264
 * directly, one for the 64-bit launcher, and an audio quality option. Every factory fills the same
 * placeholders: the raw video output path, the AviSynth script as input, and the thread count.
 * Only the preset, profile, motion search, reference count and CRF differ between them. Encoder
 * runs X264Passes or X264Passes64 depending on the machine architecture, one process per entry, in
 * array order.
 */
namespace _1ncoder
{
    class CodingSetting
    {
        /// <summary>
        /// One argument string per pass. Encoder's progress formula divides by this array's length
        /// on both the 32-bit and 64-bit paths, so the two arrays need the same length.
        /// </summary>
        public string[] X264Passes { get; private set; }
        /// <summary>
        /// Same arguments prefixed with --x264-binary pointing at ToolX264, because Encoder hands
        /// these to ToolAVS4x264 instead of to x264.
        /// </summary>
        public string[] X264Passes64 { get; private set; }
        /// <summary>
        /// Quality option that CreateAAC places in front of the input and output flags of its batch
        /// line.
        /// </summary>
        public string NeroAAC { get; private set; }
        public double TimeScaler { get; private set; }

        /// <summary>
        /// Fastest preset: baseline profile, ultrafast, hex motion search, CRF 20.
        /// </summary>
        public static CodingSetting GetSettindFast(string filePath)
        {
            // Paths and ProcessorCount are read now, so their values at call time are fixed into
            // the strings; for example, eight logical processors gives --threads 8.
            return new CodingSetting
            {
                NeroAAC = "-q 0.5",
                X264Passes = new[]
                {
                    string.Format(
                        "--profile baseline --preset ultrafast --me hex --no-psy --crf 20 --partitions all --threads {2} -o {0} {1}",
                        Paths.Wrap(Paths.RawFile),
                        Paths.Wrap(Paths.AvsScript),
                        System.Environment.ProcessorCount),
                },
                X264Passes64 = new[]
                    {
                        string.Format(
                        "--x264-binary {3} --profile baseline --preset ultrafast --me hex --no-psy --crf 20 --partitions all --threads {2} -o {0} {1}",
                        Paths.Wrap(Paths.RawFile),
                        Paths.Wrap(Paths.AvsScript),
                        System.Environment.ProcessorCount,
                        Paths.Wrap(Paths.ToolX264)),
                    }
            };
        }

        /// <summary>
        /// High profile at level 4.1, umh search, 4 reference frames, CRF 18, with fast P-skip
        /// disabled.
        /// </summary>
        public static CodingSetting GetSettindMedium(string filePath)
        {
            return new CodingSetting
            {
                NeroAAC = "-q 0.7",
                X264Passes = new[]
                {
                    string.Format(
                        "--profile high --preset medium --no-fast-pskip --level 4.1 --me umh --ref 4 --crf 18 --partitions all --threads {2} -o {0} {1}",
                        Paths.Wrap(Paths.RawFile),
                        Paths.Wrap(Paths.AvsScript),
                        System.Environment.ProcessorCount),
                },
                X264Passes64 = new[]
                    {
                        string.Format(
                        "--x264-binary {3} --profile high --preset medium --no-fast-pskip --level 4.1 --me umh --ref 4 --crf 18 --partitions all --threads {2} -o {0} {1}",
                        Paths.Wrap(Paths.RawFile),
                        Paths.Wrap(Paths.AvsScript),
                        System.Environment.ProcessorCount,
                        Paths.Wrap(Paths.ToolX264)),
                    }
            };
        }

        /// <summary>
        /// Same as the medium preset but with placebo and CRF 15; a lower CRF gives higher quality
        /// and larger files.
        /// </summary>
        public static CodingSetting GetSettindHigh(string filePath)
        {
            return new CodingSetting
            {
                NeroAAC = "-q 0.9",
                X264Passes = new[]
                {
                    string.Format(
                        "--profile high --preset placebo --no-fast-pskip --level 4.1 --me umh --ref 4 --crf 15 --partitions all --threads {2} -o {0} {1}",
                        Paths.Wrap(Paths.RawFile),
                        Paths.Wrap(Paths.AvsScript),
                        System.Environment.ProcessorCount),
                },
                X264Passes64 = new[]
                    {
                        string.Format(
                        "--x264-binary {3} --profile high --preset placebo --no-fast-pskip --level 4.1 --me umh --ref 4 --crf 15 --partitions all --threads {2} -o {0} {1}",
                        Paths.Wrap(Paths.RawFile),
                        Paths.Wrap(Paths.AvsScript),
                        System.Environment.ProcessorCount,
                        Paths.Wrap(Paths.ToolX264)),
                    }
            };
        }
    }
}
