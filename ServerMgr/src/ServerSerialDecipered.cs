/*
 * Turns a dash-separated serial string into a ServerSerialDecipered record with a production
 * number, a manufacturing week and year, and product flags. The single static factory splits the
 * string, parses the first two parts as integers, derives week and year from the second, then maps
 * the third part to a product code and the Italy, demo and Z-wave flags. Some of those flags
 * depend on the week and year just derived, so the date must be decoded before the product switch.
 * Too few parts, a failed parse or any exception yields null, while an unrecognised product part
 * still returns an object.
 */
using System;

namespace ServerMgr
{
    public class ServerSerialDecipered
    {
        /// <summary>
        /// Builds and returns a new record, or null when the serial cannot be read; callers must
        /// check for null before using the fields.
        /// </summary>
        public static ServerSerialDecipered createServerSerialDeciper(string serial)
        {
            ServerSerialDecipered ssd = new ServerSerialDecipered();
            try
            {
                // Only the first three parts are read and any further parts are ignored; two
                // dashes in a row give an empty part, which fails TryParse below and makes the
                // method return null.
                string[] parts = serial.Split(new string[] { "-" }, StringSplitOptions.None);
                if (parts.Length >= 3)
                {
                    // parte progressivo produzione
                    if (Int32.TryParse(parts[0], out ssd.progressive_num) == false)
                        return null;

                    // parte data
                    if (Int32.TryParse(parts[1], out ssd.manufacturing_year) == false)
                        return null;

                    // The second part packs week and year as digits, week first: "2317" parses to
                    // 2317, so w is 23, the year becomes 17 and the week 23; the year is only the
                    // last two digits.
                    int w = ssd.manufacturing_year / 100;
                    ssd.manufacturing_year = ssd.manufacturing_year - (w * 100);
                    ssd.manufacturing_week = w;
                    // For years up to 14, the week is kept only when it is 23 or more and
                    // otherwise forced to 1: "1012" gives year 12, week 1, while "2513" gives year
                    // 13, week 25.
                    if (ssd.manufacturing_year <= 14)
                    {
                        if (w < 23)
                        {
                            ssd.manufacturing_week = 1;
                        }
                        else
                        {
                            ssd.manufacturing_week = w;
                        }
                    }

                    // parte prodotto
                    string ssk = parts[2];
                    // A product part matching none of the cases leaves every flag false and
                    // product_code 0, and the object is still returned rather than null.
                    switch (ssk)
                    {
                        case "02":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 2;
                                ssd.isDemo = false;
                                ssd.isZwave = true;
                                break;
                            }
                        // These three suffixes share product code 6 and differ only in the string,
                        // so the original suffix is not kept.
                        case "04":
                        case "05":
                        case "06":
                            {
                                ssd.isForItaly = true;
                                ssd.product_code = 6;
                                ssd.isDemo = false;
                                // Week 0 happens when the second part has fewer than three digits,
                                // for example "17" gives week 0 and year 17, so the Z-wave flag
                                // stays false here even for year 17.
                                if(ssd.manufacturing_year>=17 && ssd.manufacturing_week>=1)
                                    ssd.isZwave = true;
                                else
                                    ssd.isZwave = false;

                                break;
                            }
                        case "08":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 8;
                                ssd.isDemo = false;
                                if (ssd.manufacturing_year >= 17 && ssd.manufacturing_week >= 1)
                                    ssd.isZwave = true;
                                else
                                    ssd.isZwave = false;
                                break;
                            }
                        // Demo suffixes always set Z-wave true, whatever the decoded date.
                        case "05D":
                        case "06D":
                            {
                                ssd.isForItaly = true;
                                ssd.product_code = 6;
                                ssd.isDemo = true;
                                ssd.isZwave = true;
                                break;
                            }
                        case "08D":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 8;
                                ssd.isDemo = true;
                                ssd.isZwave = true;
                                break;
                            }
                        // This case and "09" never assign isZwave, so it keeps its default of
                        // false.
                        case "07":
                            {
                                ssd.isForItaly = true;
                                ssd.product_code = 7;
                                ssd.isDemo = false;
                                break;
                            }
                        case "09":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 9;
                                ssd.isDemo = false;
                                break;
                            }
                        // The letter after the product number fixes the Z-wave flag directly, Z
                        // for true, while the plain "09" only gets false by default.
                        case "09Z":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 9;
                                ssd.isDemo = false;
                                ssd.isZwave = true;
                                break;
                            }
                        case "09T":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 9;
                                ssd.isDemo = false;
                                ssd.isZwave = false;
                                break;
                            }
                        case "11":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 11;
                                ssd.isDemo = false;
                                // Both conditions are tested on their own: for "2217" the week 22
                                // is at least 14 and the year 17 at least 17, so the flag is true.
                                if (ssd.manufacturing_year >= 17 && ssd.manufacturing_week >= 14)
                                    ssd.isZwave = true;
                                else
                                    ssd.isZwave = false;

                                break;
                            }
                        // The C suffix forces Z-wave off regardless of the date, unlike plain "11"
                        // which uses the date test.
                        case "11C":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 11;
                                ssd.isDemo = false;
                                ssd.isZwave = false;
                                break;
                            }
                        case "11Z":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 11;
                                ssd.isDemo = false;
                                ssd.isZwave = true;
                                break;
                            }
                        // Same as plain "11" apart from marking the product for Italy.
                        case "11I":
                            {
                                ssd.isForItaly = true;
                                ssd.product_code = 11;
                                ssd.isDemo = false;

                                if (ssd.manufacturing_year >= 17 && ssd.manufacturing_week >= 14)
                                    ssd.isZwave = true;
                                else
                                    ssd.isZwave = false;

                                break;
                            }
                        case "12":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 12;
                                ssd.isDemo = false;

                                if (ssd.manufacturing_year >= 17 && ssd.manufacturing_week >= 14)
                                    ssd.isZwave = true;
                                else
                                    ssd.isZwave = false;

                                break;
                            }
                        case "12C":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 12;
                                ssd.isDemo = false;
                                ssd.isZwave = false;
                                break;
                            }
                        case "12Z":
                            {
                                ssd.isForItaly = false;
                                ssd.product_code = 12;
                                ssd.isDemo = false;
                                ssd.isZwave = true;
                                break;
                            }
                        case "12I":
                            {
                                ssd.isForItaly = true;
                                ssd.product_code = 12;
                                ssd.isDemo = false;

                                if (ssd.manufacturing_year >= 17 && ssd.manufacturing_week >= 14)
                                    ssd.isZwave = true;
                                else
                                    ssd.isZwave = false;

                                break;
                            }
                    }
                }
                else
                    return null;
            }
            catch (Exception)
            {
                // A null serial makes Split throw, which lands here, so null input also yields
                // null instead of an exception.
                return null;
            }
            // Reached for every serial with at least three parts whose first two parts parse,
            // whether or not the product part was recognised.
            return ssd;
        }

        /// <summary>
        /// Set only by the product switch, so it is false for unrecognised product parts.
        /// </summary>
        public bool isForItaly;
        public bool isDemo;
        public bool isZwave;
        public int progressive_num;
        /// <summary>
        /// Range depends on the second part: its digits above the last two, or 1 when the year is
        /// at most 14 and those digits are below 23.
        /// </summary>
        public int manufacturing_week;
        /// <summary>
        /// Holds only the last two digits of the second part, 0 to 99 for positive input.
        /// </summary>
        public int manufacturing_year;
        /// <summary>
        /// Numeric product family shared by several suffixes, for example 6 for "04", "05", "06",
        /// "05D" and "06D"; 0 when no case matched.
        /// </summary>
        public int product_code;
    }
}
