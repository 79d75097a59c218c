/*
 * Maps UIComponents type names to groupable categories and back, choosing trend-line or plain
 * variants. The two array methods return eight slots in the same order: the first three hold the
 * roller, lamp and comfort types, and zero-based positions 3, 5 and 7 carry the same container
 * names in both, with null in the other slots of GetContainers.
 */
using System.Collections.Generic;

namespace commComponents
{
    public static class GroupableTypesManager
    {
        public static string[] GetContainers()
        {
            return new string[8]
            {
                null,
                null,
                null,
                "UIComponents.Pagina_class",
                null,
                "UIComponents.PopupItem",
                null,
                "UIComponents.UIGroups.UIGroup"
            };
        }

        public static string[] GetAllowedTypesAndContainersForSystemMonitoringGroups(bool isTrendLine)
        {
            return new string[8] { isTrendLine ? "UIComponents.UIRollerTrendLine" : "UIComponents.UIRoller", isTrendLine ? "UIComponents.UILampadaTrendLine" : "UIComponents.UILampada", isTrendLine ? "UIComponents.UIComfortTrendLine" : "UIComponents.UIComfort", "UIComponents.Pagina_class", "UIComponents.Function_class", "UIComponents.PopupItem", "UIComponents.PopupItemManager", "UIComponents.UIGroups.UIGroup" };
        }

        public static bool TryGetGroupableTypeByTypeName(string typeName, bool isTrendLine, out GroupableTypes groupableTypes)
        {
            groupableTypes = GroupableTypes.All;
            List<string> stringList;
            if (isTrendLine)
                stringList = new List<string>()
                {
                    string.Empty,
                    "UIComponents.UIRollerTrendLine",
                    "UIComponents.UILampadaTrendLine",
                    "UIComponents.UIComfortTrendLine"
                };
            else
                stringList = new List<string>()
                {
                    string.Empty,
                    "UIComponents.UIRoller",
                    "UIComponents.UILampada",
                    "UIComponents.UIComfort"
                };
            // Index 0 is an empty string, so a found name's position is the number cast to
            // GroupableTypes; a name is only found in the list matching isTrendLine.
            bool flag = stringList.Contains(typeName);
            int index = stringList.IndexOf(typeName);
            // Example: "UIComponents.UILampada" with isTrendLine false is at index 2, giving
            // (GroupableTypes)2 and true; with isTrendLine true it is not found, so the result
            // stays All and false is returned.
            if (index > -1)
                groupableTypes = (GroupableTypes)index;
            return flag;
        }

        public static string GetTypeNameByGroupableType(GroupableTypes groupableType, LineTypeEnum lineType)
        {
            if (groupableType == GroupableTypes.None)
                return null;
            else if (groupableType == GroupableTypes.Rollershutters)
            {
                // Only LineTypeEnum.TrendLine selects the trend-line variant; Unset and every
                // other value give the plain type.
                if (lineType != LineTypeEnum.TrendLine)
                {
                    return "UIComponents.UIRoller";
                }
                return "UIComponents.UIRollerTrendLine";
            }
            else if (groupableType == GroupableTypes.Switch)
            {
                if (lineType != LineTypeEnum.TrendLine)
                {
                    return "UIComponents.UILampada";
                }
                return "UIComponents.UILampadaTrendLine";
            }
            else
            {
                // Every value other than None, Rollershutters and Switch, All included, ends here
                // and maps to the comfort types.
                if (lineType != LineTypeEnum.TrendLine)
                {
                    return "UIComponents.UIComfort";
                }
                return "UIComponents.UIComfortTrendLine";
            }
        }
    }
}
