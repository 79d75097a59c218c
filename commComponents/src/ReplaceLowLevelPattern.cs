/*
 * Rewrites raw group addresses using a search pattern and a replace pattern. Each pattern has a
 * raw value and a mask, both from KnxGroupBase.GetRawAddress. An input matches when its bits under
 * the search mask equal the search value. A match keeps the input bits outside the replace mask
 * and takes the bits inside it from the replace value.
 */
using System.Windows.Forms;

namespace commComponents
{
    public class ReplaceLowLevelPattern
    {
        uint _rawSearchPatternMask;
        uint _rawReplacePatternMask;
        string SearchPattern { get; }
        uint RawSearchPattern { get; }
        string ReplacePattern { get; }
        uint RawReplacePattern { get; }

        public ReplaceLowLevelPattern(string searchPattern, string replacePattern)
        {
            SearchPattern = searchPattern;
            RawSearchPattern = KnxGroupBase.GetRawAddress(SearchPattern, out _rawSearchPatternMask);

            ReplacePattern = replacePattern;
            _rawReplacePatternMask = 0;
            RawReplacePattern = KnxGroupBase.GetRawAddress(ReplacePattern, out _rawReplacePatternMask);
        }

        public bool Match(uint rawInput)
        {
            // Bits outside the search mask are ignored, so an all-zero mask matches only when
            // RawSearchPattern is 0.
            return (rawInput & _rawSearchPatternMask) == RawSearchPattern;
        }

        public bool TryReplace(uint knxGroupRaw, out string replacedValue)
        {
            replacedValue = string.Empty;
            // A raw value of 0 is never replaced and returns false.
            if (knxGroupRaw == 0)
                return false;

            bool found = Match(knxGroupRaw);
            if(found)
            {
                var notReplacedPart = ~_rawReplacePatternMask;
                // The two masked parts do not overlap, so "+" acts as a bitwise OR. Example: input
                // 0x0A05 with replace mask 0xFF and value 0x07 gives 0x0A00 + 0x07 = 0x0A07.
                uint temporanyReplacedUint = (knxGroupRaw & notReplacedPart) + (RawReplacePattern & _rawReplacePatternMask);
                replacedValue = ConvertToString(temporanyReplacedUint);
            }
            return found;
        }

        private string ConvertToString(uint temporanyReplacedUint)
        {
            // Bits 0-7, 8-10 and 11-15 are printed as middle/main/addr in that order. 0x0A07 gives
            // addr 7, mainGroup 2, middleGroup 1, so the result is "1/2/7".
            string addr = (temporanyReplacedUint & 0xFF).ToString();
            string mainGroup = ((temporanyReplacedUint >> 8) & 0x7).ToString();
            string middleGroup = ((temporanyReplacedUint >> 11) & 0x1F).ToString();

            return $"{middleGroup}/{mainGroup}/{addr}";
        }
    }
}
