/*
 * Decodes a dash-separated serial string into product flags, a product code, a progressive number,
 * a manufacturing week and year, and a server type, and separately tests the string against a
 * digit pattern. The constructor stores the serial, runs the decoder, then runs the pattern check.
 * Neither step depends on the other, so decoded properties are filled even when
 * IsCorrectSerialNumber is false. The decoder splits on '-', parses the first two parts as
 * integers and matches the third part against a run of independent if-blocks, each keyed on exact
 * code strings. All results sit in private-set properties that only the constructor's calls write,
 * so an instance does not change after construction.
 */
using System;

namespace ServerMgr
{
    /// <summary>
    /// Serial numbers are in the format XXXXXX-YYYY-PP[T]
    ///     XXXXXX = progressive number
    ///     YYYY = production year and week
    ///     PP = product code, optionally followed by a type suffix (e.g. D = demo, Z = Z-Wave, I = Italian version)
    /// </summary>
    public class ServerSerialHelper
    {
        public bool IsForItaly { get; private set; }
        public bool IsDemo { get; private set; }
        public bool IsZwave { get; private set; }
        /// <summary>
        /// Only the 09T branch sets this flag, and that branch sets no server type.
        /// </summary>
        public bool IsZalriza { get; private set; }
        /// <summary>
        /// Holds the numeric part of the third segment with any suffix letters dropped, so 21D
        /// gives 21. It stays 0 when no branch matches.
        /// </summary>
        public int ProductCode { get; private set; }
        public int ProgressiveNumber { get; private set; }
        /// <summary>
        /// After decoding, the week comes from the hundreds and up of the middle segment and the
        /// year from its last two digits. Both stay 0 if the middle segment does not parse.
        /// </summary>
        public int ManufacturingWeek { get; private set; }
        public int ManufacturingYear { get; private set; }
        public string Serial { get; }
        /// <summary>
        /// Set only by the pattern check. The decoder never reads it, and it does not affect the
        /// decoding.
        /// </summary>
        public bool IsCorrectSerialNumber { get; private set; }
        /// <summary>
        /// Codes that no branch matches, and the 04, 05, 05D and 09T branches, leave this at the
        /// enum default of 0, which is Desktop.
        /// </summary>
        public ServerType DeciperServerType { get; private set; }
        /// <summary>
        /// Decoding runs before validation, so callers must check IsCorrectSerialNumber themselves
        /// before trusting the decoded values.
        /// </summary>
        public ServerSerialHelper(string serial)
        {
            Serial = serial;
            CreateServerSerialDeciper();
            IsCorrectSerialNumber = CheckSerialNumber();
        }

        /// <summary>
        /// Returns false for null or empty input. Otherwise it returns true when either pattern
        /// finds a match.
        /// </summary>
        private bool CheckSerialNumber()
        {
            if (string.IsNullOrEmpty(Serial))
                return false;

            // Regex.Match searches the whole string and this pattern has no anchors, so any string
            // containing six digits, a dash, four digits, a dash and two digits passes. For
            // example, both 123456-2317-09T and x123456-2317-091 pass.
            string regExp = @"\d{6}-\d{4}-\d{2}";
            // The $ anchor requires the single capital letter to be the last character of the
            // string.
            string regExpForDemo = @"\d{6}-\d{4}-\d{2}[A-Z]{1}$";

            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(regExp);
            System.Text.RegularExpressions.Regex rgx2 = new System.Text.RegularExpressions.Regex(regExpForDemo);
            return rgx.Match(Serial).Success || rgx2.Match(Serial).Success;
        }

        /// <summary>
        /// Each step writes straight into the properties, so an early return keeps whatever has
        /// been set up to that point.
        /// </summary>
        private void CreateServerSerialDeciper()
        {
            // Any exception inside the decoder ends it with DeciperServerType set to Unknow,
            // keeping the fields already assigned.
            try
            {
                if (string.IsNullOrEmpty(Serial))
                {
                    DeciperServerType = ServerType.Unknow;
                    return;
                }
                // A serial such as 123456-2317-09Z splits into 123456, 2317 and 09Z. Parts after
                // the third are ignored, and fewer than three parts give Unknow.
                string[] splittedSerial = Serial.Split('-');
                if (splittedSerial.Length >= 3)
                {
                    int visualProgNumber = 0;
                    // On a parse failure the method returns with every property still at its
                    // default, so the type reads as Desktop.
                    if (!int.TryParse(splittedSerial[0], out visualProgNumber))
                    {
                        return;
                    }
                    ProgressiveNumber = visualProgNumber;
                    int yearWeek = 0;
                    // A failed TryParse leaves yearWeek at 0, so ManufacturingYear is stored as 0
                    // before returning and the week is not set.
                    if (!int.TryParse(splittedSerial[1], out yearWeek))
                    {
                        ManufacturingYear = yearWeek;
                        return;
                    }
                    ManufacturingYear = yearWeek;
                    // As in ServerSerialDecipered, the hundreds and up give the week and the last
                    // two digits the year: "2317" is week 23 of year 17.
                    int year = ManufacturingYear / 100;
                    ManufacturingYear = ManufacturingYear - (year * 100);
                    ManufacturingWeek = year;
                    // For years up to 14, weeks below 23 are forced to 1. For example, 1012
                    // becomes week 1 of year 12, while 3012 keeps week 30.
                    if (ManufacturingYear <= 14)
                    {
                        if (year < 23)
                            ManufacturingWeek = 1;
                        else
                            ManufacturingWeek = year;
                    }

                    // The blocks are separate ifs compared against exact strings, so every block
                    // is evaluated. A code matched by two blocks ends with the values of the later
                    // one.
                    if (splittedSerial[2] == "02")
                    {
                        IsForItaly = false;
                        ProductCode = 2;
                        IsDemo = false;
                        IsZwave = false;
                        DeciperServerType = ServerType.RackMount;
                    }
                    // Codes 04 and 05 set the Italy flag and a product code but no server type.
                    // Only 06 becomes Compact.
                    if (splittedSerial[2] == "06" || splittedSerial[2] == "05" || splittedSerial[2] == "04")
                    {
                        IsForItaly = true;

                        ProductCode = int.Parse(splittedSerial[2]);
                        
                        IsDemo = false;
                        // determine ZWave
                        if (ManufacturingYear >= 17 && ManufacturingWeek >= 1)
                            IsZwave = true;
                        else
                            IsZwave = false;

                        if (splittedSerial[2] == "06")
                            DeciperServerType = ServerType.Compact;
                    }
                    if (splittedSerial[2] == "08")
                    {
                        IsForItaly = false;
                        ProductCode = 8;
                        IsDemo = false;
                        DeciperServerType = ServerType.Compact;
                        // determine ZWave
                        if (ManufacturingYear >= 17 && ManufacturingWeek >= 1)
                            IsZwave = true;
                        else
                            IsZwave = false;
                    }
                    // Demo units set Z-Wave regardless of the production date.
                    if (splittedSerial[2] == "06D" || splittedSerial[2] == "05D")
                    {
                        IsForItaly = true;
                        ProductCode = 6;
                        IsDemo = true;
                        IsZwave = true;
                        if (splittedSerial[2] == "06D")
                            DeciperServerType = ServerType.Compact;
                    }
                    if (splittedSerial[2] == "08D")
                    {
                        IsForItaly = false;
                        ProductCode = 8;
                        IsDemo = true;
                        IsZwave = true;
                        DeciperServerType = ServerType.Compact;
                    }
                    if (splittedSerial[2] == "07")
                    {
                        IsForItaly = true;
                        ProductCode = 7;
                        IsDemo = false;
                        IsZwave = false;
                        DeciperServerType = ServerType.Micro;
                    }
                    // The Z suffix turns on Z-Wave directly, unlike the date rule used for plain
                    // codes.
                    if (splittedSerial[2] == "07Z")
                    {
                        IsForItaly = true;
                        IsDemo = false;
                        IsZwave = true;
                        ProductCode = 7;
                        DeciperServerType = ServerType.Micro;
                    }
                    if (splittedSerial[2] == "09")
                    {
                        IsForItaly = false;
                        ProductCode = 9;
                        IsDemo = false;
                        IsZwave = false;
                        DeciperServerType = ServerType.Micro;
                    }
                    if (splittedSerial[2] == "09D")
                    {
                        IsForItaly = false;
                        ProductCode = 9;
                        IsDemo = true;
                        IsZwave = false;
                        DeciperServerType = ServerType.Micro;
                    }
                    if (splittedSerial[2] == "09Z")
                    {
                        IsForItaly = false;
                        ProductCode = 9;
                        IsDemo = false;
                        IsZwave = true;
                        DeciperServerType = ServerType.Micro;
                    }
                    // This branch changes only the flags and product code, so the server type
                    // keeps its default.
                    if (splittedSerial[2] == "09T")
                    {
                        IsForItaly = false;
                        ProductCode = 9;
                        IsDemo = false;
                        IsZwave = false;
                        IsZalriza = true;
                    }
                    if (splittedSerial[2] == "10")
                    {
                        ProductCode = 10;
                        IsDemo = false;
                        IsZwave = false;
                        IsForItaly = false;
                        DeciperServerType = ServerType.BrickBox;
                    }
                    if (splittedSerial[2] == "11")
                    {
                        IsForItaly = false;
                        ProductCode = 11;
                        IsDemo = false;
                        // Year and week are compared separately. For example, 1417 (week 14, year
                        // 17) gives true, but 0518 (week 5, year 18) gives false because week 5 is
                        // below 14.
                        if (ManufacturingYear >= 17 && ManufacturingWeek >= 14)
                            IsZwave = true;
                        else
                            IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "11C")
                    {
                        IsForItaly = false;
                        ProductCode = 11;
                        IsDemo = false;
                        IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "11I")
                    {
                        IsForItaly = true;
                        ProductCode = 11;
                        IsDemo = false;
                        IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "11Z")
                    {
                        IsForItaly = false;
                        ProductCode = 11;
                        IsDemo = false;
                        IsZwave = true;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    // This block also matches 11I and runs after the earlier one, so for 11I the
                    // date rule here decides IsZwave.
                    if (splittedSerial[2] == "11I")
                    {
                        IsForItaly = true;
                        ProductCode = 11;
                        IsDemo = false;
                        if (ManufacturingYear >= 17 && ManufacturingWeek >= 14)
                            IsZwave = true;
                        else
                            IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "12")
                    {
                        IsForItaly = false;
                        ProductCode = 12;
                        IsDemo = false;
                        if (ManufacturingYear >= 17 && ManufacturingWeek >= 14)
                            IsZwave = true;
                        else
                            IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "12C")
                    {
                        IsForItaly = false;
                        ProductCode = 12;
                        IsDemo = false;
                        IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "12I")
                    {
                        IsForItaly = true;
                        ProductCode = 12;
                        IsDemo = false;
                        IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "12Z")
                    {
                        IsForItaly = false;
                        ProductCode = 12;
                        IsDemo = false;
                        IsZwave = true;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    // As with 11I, this second 12I block runs last, so its date rule sets the
                    // final IsZwave for 12I.
                    if (splittedSerial[2] == "12I")
                    {
                        IsForItaly = true;
                        ProductCode = 12;
                        IsDemo = false;
                        if (ManufacturingYear >= 17 && ManufacturingWeek >= 14)
                            IsZwave = true;
                        else
                            IsZwave = false;
                        DeciperServerType = ServerType.TouchScreen;
                    }
                    if (splittedSerial[2] == "20" || splittedSerial[2] == "21")
                    {
                        IsForItaly = false;
                        IsDemo = false;
                        ProductCode = int.Parse(splittedSerial[2]);
                        DeciperServerType = ServerType.Micro;
                        IsZwave = true;
                    }
                    if (splittedSerial[2] == "20D" || splittedSerial[2] == "21D")
                    {
                        IsForItaly = false;
                        IsDemo = true;
                        // Substring(0, 2) strips the D suffix before parsing, so 21D gives 21.
                        ProductCode = int.Parse(splittedSerial[2].Substring(0, 2));
                        DeciperServerType = ServerType.Micro;
                        IsZwave = true;
                    }
                    if (splittedSerial[2] == "22" || splittedSerial[2] == "23")
                    {
                        IsForItaly = true;
                        IsDemo = false;
                        ProductCode = int.Parse(splittedSerial[2]);
                        DeciperServerType = ServerType.Micro;
                        IsZwave = true;
                    }
                    if (splittedSerial[2] == "24" || splittedSerial[2] == "25" || splittedSerial[2] == "26" || splittedSerial[2] == "27" )
                    {
                        DeciperServerType = ServerType.Compact20;
                        // Within the 24 to 27 range, only 26 and 27 are Italian versions.
                        IsForItaly = (splittedSerial[2] == "26" || splittedSerial[2] == "27");
                        ProductCode = int.Parse(splittedSerial[2]);
                        IsDemo = false;
                        IsZwave = false;
                    }
                    if (splittedSerial[2] == "24D" || splittedSerial[2] == "25D" || splittedSerial[2] == "26D" || splittedSerial[2] == "27D")
                    {
                        DeciperServerType = ServerType.Compact20;
                        IsForItaly = (splittedSerial[2] == "26D" || splittedSerial[2] == "27D");
                        ProductCode = int.Parse(splittedSerial[2].Substring(0, 2));
                        IsDemo = true;
                        IsZwave = false;
                    }
                    if (splittedSerial[2] == "30" || splittedSerial[2] == "30I" || splittedSerial[2] == "30C" ||
                          splittedSerial[2] == "30R" || splittedSerial[2] == "30RC" || splittedSerial[2] == "31" ||
                          splittedSerial[2] == "31I" || splittedSerial[2] == "31C")
                    {
                        // Among the accepted codes, only 30I and 31I contain an I. Substring(0, 2)
                        // below reduces 30RC to 30.
                        IsForItaly = (splittedSerial[2].Contains("I"));
                        IsDemo = false;
                        ProductCode = int.Parse(splittedSerial[2].Substring(0, 2));
                        DeciperServerType = ServerType.TouchScreen;
                        IsZwave = false;
                    }
                }
                else
                    DeciperServerType = ServerType.Unknow;
            }
            catch
            {
                DeciperServerType = ServerType.Unknow;
            }
        }

        /// <summary>
        /// Nested inside the helper, so outside code names it ServerSerialHelper.ServerType.
        /// </summary>
        public enum ServerType
        {
            Unknow = -1,
            Desktop = 0,
            RackMount = 1,
            Compact = 2,
            Micro = 3,
            TouchScreen = 4,
            Compact20 = 5,
            BrickBox = 20,
            // Names the configurator and the licences use. The wizard compares its choice with
            // DeciperServerType, so a product name of a decoded type shares that type's value.
            Brickbox = BrickBox,
            /// <summary>
            /// Aliases share the numeric value of their target, so comparisons treat them as equal.
            /// Enum.ToString on a shared value may return any of the names that have it.
            /// </summary>
            TripleLo120 = Compact,
            Envision = TouchScreen,
            Pg1 = RackMount,
            Rack = RackMount,
            Compact_BT = Compact20,
            None = Unknow,
            Undefined = Unknow,
            /// <summary>
            /// The members after ERack take consecutive values 22, 23 and so on up to THX_BRICKBOX
            /// at 38. Inserting a member in this run shifts every later value, and that changes
            /// stored or compared numbers.
            /// </summary>
            ERack = 21,
            Virtual,
            Nexus,
            ElriVex,
            DomusPro,
            DomusPlusRack,
            CDm1,
            CDm1A02,
            WinCdm1A02,
            WinMe01,
            Domz1,
            THX_COMPACT,
            THX_COMPACT_HW_1_1,
            THX_MICRO,
            THX_BRIDGE,
            THX_PROFESSIONAL,
            THX_TOUCH_PANEL,
            THX_BRICKBOX
        }
    }
}
