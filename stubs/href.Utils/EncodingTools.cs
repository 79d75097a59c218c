// Stand-in for href.Utils.EncodingTools: only the members the ETS import calls (sysComponents' SysEtsComp,
// SysEncodingConverter). Detection is done by the served package UTF.Unknown.
using System.Linq;
using System.Text;
using UtfUnknown;

namespace href.Utils
{
    public static class EncodingTools
    {
        /// <summary>The code pages this machine can read a text file with, in code-page order.</summary>
        public static readonly int[] AllEncodings = Encoding.GetEncodings().Select(e => e.CodePage).Distinct().OrderBy(c => c).ToArray();

        /// <summary>The encoding the bytes are most likely written in; ANSI (1252) when nothing is detected.</summary>
        public static Encoding DetectInputCodepage(byte[] input)
        {
            DetectionDetail best = CharsetDetector.DetectFromBytes(input).Detected;
            return best?.Encoding ?? Encoding.GetEncoding(1252);
        }
    }
}
