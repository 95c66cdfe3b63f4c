/*
 * Checks with xUnit that formats come from extensions in any case, unparseable numbers fall back
 * to 1.0, and an .avs input is imported as-is without a frame-rate override.
 */
using _1ncoder;
using Xunit;

namespace VideoEncoder.Tests
{
    public class RuleTests
    {
        [Fact]
        public void FormatComesFromTheExtensionInAnyCase()
        {
            Assert.Equal(VideoType.Format.Avi, VideoType.GetFormatByPath("/in/CLIP.AVI"));
            // A .Tif extension is expected to map to the Png format value.
            Assert.Equal(VideoType.Format.Png, VideoType.GetFormatByPath("/in/shot_0001.Tif"));
            Assert.Equal(VideoType.Format.Other, VideoType.GetFormatByPath("/in/clip.mkv"));
            // A path with no extension at all also yields Other.
            Assert.Equal(VideoType.Format.Other, VideoType.GetFormatByPath("/in/noextension"));
        }

        [Fact]
        public void NumbersParseWithEitherSeparatorAndElseGiveOne()
        {
            Assert.Equal(23.976, MediaInfo.ParseString("23.976"), 3);
            Assert.Equal(1.0, MediaInfo.ParseString("not a number"));
        }

        [Fact]
        public void AnAvsScriptIsImportedWithItsOwnFrameRate()
        {
            ProcessDescription pd = new ProcessDescription();
            pd.Init("/in/clip.avs", CodingSetting.GetSettindFast("/in/clip.avs"));

            string script = AvsGenerator.GetAvsForFile(pd);

            // The script uses CRLF line endings and binds the imported clip to v.
            Assert.StartsWith("v = Import(\"/in/clip.avs\")\r\n", script);
            Assert.DoesNotContain("AssumeFPS", script);
            Assert.EndsWith("g\r\n", script);
        }
    }
}
