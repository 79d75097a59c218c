/*
 * Converts the FwFramework enum to and from its string forms and maps server model codes to
 * display names. ToJsonKey writes "net48" or "net20". ParseFramework reads "net48" or "new" back
 * as New, and reads everything else, including "net20", as Legacy.
 */
using System;

namespace ServerMgr
{
    public static class FwFrameworkExtensions
    {
        public static string ToJsonKey(this FwFramework fw) =>
            fw == FwFramework.New ? "net48" : "net20";

        public static string ToDisplayLabel(this FwFramework fw) =>
            fw == FwFramework.New ? "New" : "Legacy";

        public static string ToServerDisplayName(this string model)
        {
            if (string.IsNullOrEmpty(model)) return model;
            switch (model)
            {
                case "Compact":   return "Compact";
                case "Compact20": return "Compact 20";
                case "Micro":     return "Micro";
                case "Micro20":   return "Micro 20";
                case "Envision":  return "Envision";
                case "Envision20":return "Envision 20";
                case "Rack":      return "Rack";
                case "Rack25":    return "Rack 25";
                case "K2":        return "K2";
                case "Piccolo":   return "Piccolo";
                // An unlisted code is returned unchanged, so a new model such as "Rack30" still
                // shows as "Rack30".
                default: return model;
            }
        }

        public static FwFramework ParseFramework(string value)
        {
            if (string.IsNullOrEmpty(value))
                return FwFramework.Legacy;
            // Case and surrounding spaces are ignored, so " NET48 " yields New. Null, empty and
            // any unrecognised value default to Legacy.
            string v = value.Trim().ToLowerInvariant();
            if (v == "net48" || v == "new") return FwFramework.New;
            return FwFramework.Legacy;
        }
    }
}
