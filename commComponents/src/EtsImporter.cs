/*
 * Turns imported logical functions into UI objects placed on a page and binds their group
 * addresses. CreateInstances sizes one uniform grid cell from the largest object and label, then
 * reads the page size. For each function it finds the first free cell against the page's existing
 * children and the objects already made, and creates the object through
 * commonDefs.CreateAndSetupObjectDelegate. ApplyProperties and HasDifferences share
 * ProcessMappings, which picks lamp, roller or comfort rules by the object's type name and passes
 * each mapped role to a callback that either writes Knx groups or compares addresses.
 * InsertObjectsIntoProject is the instance entry point, and it resolves the target page first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace commComponents
{
    public class EtsImporter
    {
        private readonly ImportableObjects _importData;

        public EtsImporter(ImportableObjects importData)
        {
            _importData = importData;
        }

        /// <summary>
        /// Returns the created objects and the functions that could not be placed or created; a
        /// null or empty input gives two empty lists. A function whose creation delegate is missing
        /// or returns null lands in neither list.
        /// </summary>
        public static (List<object> ImportedObjects, List<ImportableLogicalFunction> RejectedFunctions) CreateInstances(IEnumerable<ImportableLogicalFunction> functions, object pageObject = null, bool createLabels = false)
        {
            var importedObjects = new List<object>();
            var rejectedFunctions = new List<ImportableLogicalFunction>();

            if (functions == null)
                return (importedObjects, rejectedFunctions);

            var functionList = functions.ToList();
            if (functionList.Count == 0)
                return (importedObjects, rejectedFunctions);

            // Calculate maximum footprint to ensure no overlaps regardless of component type
            int maxObjWidth = 60;
            // The 60x60 start is a floor, so the cell is never smaller than the default object
            // size.
            int maxObjHeight = 60;
            int maxLabelWidth = 0;
            int maxLabelHeight = 0;

            // Every function is scanned up front so all objects share one cell size and the grid
            // stays regular. Unknown or null types fall back to UILampada, as in the placement
            // loop.
            foreach (var f in functionList)
            {
                string mappedType = TypeMap.TryGetValue(f.Type ?? "", out var mapped) ? mapped : "UIComponents.UILampada";
                var objSize = GetEstimatedSizeFromType(mappedType);
                maxObjWidth = Math.Max(maxObjWidth, objSize.Width);
                maxObjHeight = Math.Max(maxObjHeight, objSize.Height);

                if (createLabels)
                {
                    var labelSize = GetEstimatedLabelSize(f.Name);
                    maxLabelWidth = Math.Max(maxLabelWidth, labelSize.Width);
                    maxLabelHeight = Math.Max(maxLabelHeight, labelSize.Height);
                }
            }

            // Example: a THERMOSTAT (120x85) with an 80x14 label gives cellWidth max(120,80)=120
            // and cellHeight 85+14+5=104; without labels the height is just 85.
            int cellWidth = Math.Max(maxObjWidth, maxLabelWidth);
            int cellHeight = maxObjHeight + (createLabels ? (maxLabelHeight + 5) : 0);
            var cellSize = new Size(cellWidth, cellHeight);

            // These defaults are used when the page has no positive Width or Height; the
            // properties are found case-insensitively and cast to int.
            int pageWidth = 1024;
            int pageHeight = 768;
            // Width and Height share one try, so if reading Width throws, Height keeps its default
            // too.
            try
            {
                var wProp = pageObject?.GetType().GetProperty("Width", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (wProp != null)
                {
                    int val = (int)wProp.GetValue(pageObject);
                    if (val > 0) pageWidth = val;
                }
                var hProp = pageObject?.GetType().GetProperty("Height", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (hProp != null)
                {
                    int val = (int)hProp.GetValue(pageObject);
                    if (val > 0) pageHeight = val;
                }
            }
            catch { }

            // Once a function finds no free cell, every later one is rejected without searching,
            // since all functions use the same cell size.
            bool gridSpaceExhausted = false;

            for (int i = 0; i < functionList.Count; i++)
            {
                var f = functionList[i];

                if (gridSpaceExhausted)
                {
                    rejectedFunctions.Add(f);
                    continue;
                }

                try
                {
                    // map/normalize type
                    string typeName = TypeMap.TryGetValue(f.Type ?? "", out var mapped) ? mapped : "UIComponents.UILampada";

                    var objSize = GetEstimatedSizeFromType(typeName);
                    // The occupied list is rebuilt for every function from the page children plus
                    // the objects created so far in this call, so each new object blocks the next
                    // search.
                    var occupied = new List<Rectangle>();
                    
                    if (pageObject != null)
                        occupied.AddRange(GetExistingRectangles(pageObject));
                    
                    foreach (var item in importedObjects)
                    {
                        var pProp = item.GetType().GetProperty("Posizione", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (pProp != null)
                        {
                            // Imported objects block their real size, not the cell size; an object
                            // without a Posizione property blocks nothing.
                            var pos = (Point)pProp.GetValue(item);
                            var size = GetInstanceSize(item);
                            occupied.Add(new Rectangle(pos.X, pos.Y, size.Width, size.Height));
                        }
                    }

                    Point? pos2 = FindFreePosition(cellSize, occupied, pageWidth, pageHeight);
                    if (pos2 == null)
                    {
                        gridSpaceExhausted = true;
                        rejectedFunctions.Add(f);
                        continue;
                    }

                    // Center the object horizontally within the cell
                    int xOffset = (cellSize.Width - objSize.Width) / 2;
                    // Example: a 60-wide lamp in a 120-wide cell gets xOffset (120-60)/2=30, so it
                    // sits 30 pixels right of the cell's left edge; the top stays aligned with the
                    // cell.
                    var placePos = new Point(pos2.Value.X + xOffset, pos2.Value.Y);

                    // Create + setup via delegate
                    object createdObj = null;
                    if (commonDefs.CreateAndSetupObjectDelegate != null)
                    {
                        // Labels are requested by setting the shared InitialTextPosition to 3
                        // before creation. The finally puts it back to 0 even if the delegate
                        // throws, so later creations elsewhere start from 0.
                        commonDefs.InitialTextPosition = createLabels ? 3 : 0;
                        try
                        {
                            createdObj = commonDefs.CreateAndSetupObjectDelegate(typeName, pageObject, f.Name, placePos);
                        }
                        finally { commonDefs.InitialTextPosition = 0; /* Reset */ }
                    }

                    if (createdObj != null)
                    {
                        // Addresses are bound only after creation succeeds; from then on the
                        // object counts as occupied for the next function.
                        ApplyProperties(createdObj, f);
                        importedObjects.Add(createdObj);
                    }
                }
                catch (Exception ex)
                {
                    // A failure for one function is logged and that function is rejected; the loop
                    // goes on with the next one.
                    Console.WriteLine("[EtsImporter] Error creating instance: " + ex.Message);
                    rejectedFunctions.Add(f);
                }
            }

            return (importedObjects, rejectedFunctions);
        }

        public static void ApplyProperties(object instance, ImportableLogicalFunction f)
        {
            // Mappings run with side effects on, so besides binding groups the lamp, roller and
            // comfort rules may also set acc_type, movement_type, fan_enabled or fan_data_type.
            ProcessMappings(instance, f, (propName, address, isWrite) =>
            {
                SetKnxProperty(instance, propName, address, isWrite);
            }, true);
        }

        /// <summary>
        /// Runs the same role rules with side effects off and returns true if at least one mapped
        /// property's current text differs from its new address list. After the first difference is
        /// found, later roles are not compared.
        /// </summary>
        public static bool HasDifferences(object instance, ImportableLogicalFunction f)
        {
            bool diffFound = false;
            ProcessMappings(instance, f, (propName, address, isWrite) =>
            {
                // Only check the first compatible port to detect if linking is necessary
                if (!diffFound && CheckDiff(instance, propName, address))
                {
                    diffFound = true;
                }
            }, false);
            return diffFound;
        }

        private static void ProcessMappings(object instance, ImportableLogicalFunction f, Action<string, string, bool> action, bool applySideEffects)
        {
            try
            {
                // Dispatch tests substrings of the runtime type name, so any type whose name
                // contains these words matches; other types get no bindings.
                string typeName = instance.GetType().Name;

                if (typeName.Contains("UILampada"))
                {
                    ProcessLampMappings(instance, f, action, applySideEffects);
                }
                else if (typeName.Contains("UIRoller"))
                {
                    ProcessRollerMappings(instance, f, action, applySideEffects);
                }
                else if (typeName.Contains("UIComfort"))
                {
                    ProcessComfortMappings(instance, f, action, applySideEffects);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ProcessMappings failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Any role that mentions dimming or brightness switches the lamp to dimmer mode. Each role
        /// that has addresses is then bound to one property.
        /// </summary>
        private static void ProcessLampMappings(object instance, ImportableLogicalFunction f, Action<string, string, bool> action, bool applySideEffects)
        {
            // Check if this function has dimming
            bool hasDimming = false;
            if (f.GroupAddresses != null)
            {
                foreach (var kvp in f.GroupAddresses)
                {
                    // Example: a role "Brightness_Command" matches here, so acc_type becomes 6;
                    // below, the same role is bound as a value command.
                    if (kvp.Key.ToLower().Contains("dimming") ||
                        kvp.Key.ToLower().Contains("brightness"))
                    {
                        hasDimming = true; break;
                    }
                }
            }
            if (hasDimming && applySideEffects)
            {
                SetProperty(instance, "acc_type", 6); // DIMMER
            }

            if (f.GroupAddresses != null)
            {
                foreach (var kvp in f.GroupAddresses)
                {
                    string role = kvp.Key;
                    var rawGroups = kvp.Value;
                    if (rawGroups == null || rawGroups.Count == 0) continue;

                    // Several addresses for one role are joined into one string; for example,
                    // addresses A and B become "A;B".
                    string addrString = string.Join(";", rawGroups.Select(a => a.Address));

                    // Order matters because IsRole matches substrings. "on_off_state" hits this
                    // first branch and is bound as a write command, and "value_feedback" is caught
                    // before the broader "value" command test.
                    if (IsRole(role, "on_off", "switch"))
                        action("on_off_group", addrString, true);
                    else if (IsRole(role, "brightness_state", "value_feedback", "dimming_feedback"))
                        action("value_fb_group", addrString, false);
                    else if (IsRole(role, "state_feedback", "status", "feedback"))
                        action("on_off_fb_group", addrString, false);
                    else if (IsRole(role, "brightness_command", "dimming_value", "value", "absolute_dimming"))
                        action("value_set_group", addrString, true);
                }
            }
        }

        /// <summary>
        /// Movement, stop, position feedback and position command each bind one property. Slat or
        /// louvre roles are handled by a second, independent test.
        /// </summary>
        private static void ProcessRollerMappings(object instance, ImportableLogicalFunction f, Action<string, string, bool> action, bool applySideEffects)
        {
            if (f.GroupAddresses != null)
            {
                foreach (var kvp in f.GroupAddresses)
                {
                    string role = kvp.Key;
                    var rawGroups = kvp.Value;
                    if (rawGroups == null || rawGroups.Count == 0) continue;

                    string addrString = string.Join(";", rawGroups.Select(a => a.Address));

                    if (IsRole(role, "up_down", "move")) action("move_group_roller", addrString, true);
                    else if (IsRole(role, "step_stop", "stop")) action("stop_group_roller", addrString, true);
                    else if (IsRole(role, "position_state", "position_feedback")) action("value_fb_group_roller", addrString, false);
                    else if (IsRole(role, "position_command", "position")) action("value_set_group_roller", addrString, true);

                    // This test runs even when the chain above matched. For example,
                    // "slat_position_command" binds both value_set_group_roller and
                    // value_set_group_blind, and any angle role sets movement_type 2 when side
                    // effects are on.
                    if (IsRole(role, "angle", "slat", "louvre"))
                    {
                        if (applySideEffects) SetProperty(instance, "movement_type", 2);
                        if (IsRole(role, "command", "set")) action("value_set_group_blind", addrString, true);
                        else if (IsRole(role, "state", "feedback", "status")) action("value_fb_group_blind", addrString, false);
                    }
                }
            }
        }

        /// <summary>
        /// Setpoint, actual temperature, HVAC mode and status, heating and cooling outputs and fan
        /// speed each map to their own property.
        /// </summary>
        private static void ProcessComfortMappings(object instance, ImportableLogicalFunction f, Action<string, string, bool> action, bool applySideEffects)
        {
            if (f.GroupAddresses != null)
            {
                foreach (var kvp in f.GroupAddresses)
                {
                    string role = kvp.Key;
                    var rawGroups = kvp.Value;
                    if (rawGroups == null || rawGroups.Count == 0) continue;

                    string addrString = string.Join(";", rawGroups.Select(a => a.Address));

                    // The exclusions use case-sensitive Contains, unlike IsRole.
                    // "setpoint_feedback" falls through to the next branch, while
                    // "Setpoint_Feedback" is bound here as a command. Setpoint roles are tested
                    // before "temperature", so "set_temperature" lands here.
                    if (IsRole(role, "setpoint", "set_temperature") && !role.Contains("feedback") && !role.Contains("state"))
                        action("setpoint_temp_group", addrString, true);
                    else if (IsRole(role, "setpoint_feedback", "setpoint_state"))
                        action("setpoint_temp_fb_group", addrString, false);
                    else if (IsRole(role, "temperature", "actual_temperature", "room_temperature")) action("actual_temp_group", addrString, false);
                    else if (IsRole(role, "hvac_mode", "mode") && !role.Contains("status"))
                    {
                        // A mode role can carry both command and feedback addresses. Each address
                        // is sorted by its own name: names containing feedback, stato, status or
                        // fb go to status_group, and the rest go to mode_group.
                        var modeAddrs = new List<string>();
                        var statusAddrs = new List<string>();

                        foreach (var g in rawGroups)
                        {
                            if (g.Name.IndexOf("feedback", StringComparison.OrdinalIgnoreCase) >= 0
                                || g.Name.IndexOf("stato", StringComparison.OrdinalIgnoreCase) >= 0
                                || g.Name.IndexOf("status", StringComparison.OrdinalIgnoreCase) >= 0
                                || g.Name.IndexOf("fb", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                statusAddrs.Add(g.Address);
                            }
                            else
                            {
                                modeAddrs.Add(g.Address);
                            }
                        }

                        if (modeAddrs.Count > 0) action("mode_group", string.Join(";", modeAddrs), true);
                        if (statusAddrs.Count > 0) action("status_group", string.Join(";", statusAddrs), false);
                    }
                    else if (IsRole(role, "hvac_status", "mode_status")) action("status_group", addrString, false);
                    else if (IsRole(role, "cooling_state")) action("out_for_cool_group", addrString, false);
                    else if (IsRole(role, "heating_command"))
                    {
                        // heating_command is bound as the heating output only when no role
                        // mentions heating_state, so a dedicated state address takes precedence.
                        bool hasState = f.GroupAddresses.Keys.Any(k => IsRole(k, "heating_state"));
                        if (!hasState) action("out_for_heat_group", addrString, false);
                    }
                    else if (IsRole(role, "heating_state")) action("out_for_heat_group", addrString, false);
                    else if (IsRole(role, "fan_speed_command"))
                    {
                        if (applySideEffects)
                        {
                            SetProperty(instance, "fan_enabled", true);
                        }
                        action("fan_command_group", addrString, true);
                        // A fan command with any address whose DPT starts with "5." sets
                        // fan_data_type 1. Both fan roles set fan_enabled.
                        if (rawGroups.Any(a => a.Dpt != null && a.Dpt.StartsWith("5.")) && applySideEffects)
                        {
                            SetProperty(instance, "fan_data_type", 1);
                        }
                    }
                    else if (IsRole(role, "fan_speed_state"))
                    {
                        if (applySideEffects)
                        {
                            SetProperty(instance, "fan_enabled", true);
                        }
                        action("fan_fb_group", addrString, false);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the rectangles of page children that expose Posizione, using obj_size when
        /// present and 60x60 otherwise; a child that fails to read is skipped.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Rectangle> GetExistingRectangles(object pageObject)
        {
            var rects = new List<Rectangle>();
            var children = GetPageChildren(pageObject);
            foreach (var child in children)
            {
                try
                {
                    var pProp = child.GetType().GetProperty("Posizione", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    var sProp = child.GetType().GetProperty("obj_size", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (pProp != null)
                    {
                        var p = (Point)pProp.GetValue(child);
                        var s = new Size(60, 60);
                        if (sProp != null) s = (Size)sProp.GetValue(child);
                        rects.Add(new Rectangle(p.X, p.Y, s.Width, s.Height));
                    }
                }
                catch { }
            }
            return rects;
        }

        /// <summary>
        /// Estimates size from a substring of the mapped type name; only UIComfort differs from the
        /// 60x60 default.
        /// </summary>
        private static Size GetEstimatedSizeFromType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName)) return new Size(60, 60);
            
            if (typeName.Contains("UIComfort")) return new Size(120, 85);
            if (typeName.Contains("UILampada")) return new Size(60, 60);
            if (typeName.Contains("UIRoller")) return new Size(60, 60);
            
            return new Size(60, 60);
        }

        /// <summary>
        /// Measures the name in 12-pixel Arial without padding, clamped to at least 10x14. Empty
        /// text or a measuring failure gives 60x16.
        /// </summary>
        private static Size GetEstimatedLabelSize(string text)
        {
            if (string.IsNullOrEmpty(text)) return new Size(60, 16);
            try
            {
                using (var font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel))
                {
                    Size proposedSize = new Size(int.MaxValue, int.MaxValue);
                    TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;
                    Size textSize = TextRenderer.MeasureText(text, font, proposedSize, flags);
                    return new Size(Math.Max(textSize.Width, 10), Math.Max(textSize.Height, 14));
                }
            }
            catch
            {
                return new Size(60, 16);
            }
        }

        /// <summary>
        /// Prefers the object's own obj_size when both sides are positive, then a size chosen by
        /// type name, then 60x60.
        /// </summary>
        private static Size GetInstanceSize(object instance)
        {
            try
            {
                var sProp = instance.GetType().GetProperty("obj_size", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (sProp != null)
                {
                    var s = (Size)sProp.GetValue(instance);
                    if (s.Width > 0 && s.Height > 0) return s;
                }
            }
            catch { }

            try
            {
                string typeName = instance.GetType().Name;
                if (typeName.Contains("UIComfort")) return new Size(120, 85);
                if (typeName.Contains("UILampada")) return new Size(60, 60);
                if (typeName.Contains("UIRoller")) return new Size(60, 60);
                if (typeName.Contains("UIScritta")) return new Size(100, 20); // Fallback for text labels if needed
            }
            catch { }

            return new Size(60, 60); // final fallback
        }

        /// <summary>
        /// First-fit search: scans rows top to bottom and columns left to right, with a 10-pixel
        /// margin and gap. It returns the first cell whose full rectangle overlaps nothing, or null
        /// once a row would run past the page bottom.
        /// </summary>
        private static Point? FindFreePosition(Size cellSize, List<Rectangle> occupied, int pageWidth, int pageHeight)
        {
            // Example: a page 1024 wide with a 60-wide cell gives colStep 70 and cols
            // (1024-20-60)/70+1 = 13+1 = 14; the last column starts at x 920 and ends at 980.
            int colStep = cellSize.Width + 10;
            int rowStep = cellSize.Height + 10; // Evaluation vertical offset for components with label

            // number of columns that fit
            int cols = Math.Max(1, (pageWidth - 20 - cellSize.Width) / colStep + 1);

            // scan rows
            for (int r = 0; r < 300; r++)
            {
                int y = 10 + r * rowStep;
                // Example: a page 768 high with a 60-high cell gives rowStep 70. Row 9 at y 640
                // passes (640+60+10=710), but row 10 at y 710 gives 780 > 768, so there are 10
                // rows before null.
                if (y + cellSize.Height + 10 > pageHeight) return null; // no room vertically

                for (int c = 0; c < cols; c++)
                {
                    int x = 10 + c * colStep;
                    var candidate = new Rectangle(x, y, cellSize.Width, cellSize.Height);
                    bool conflict = false;
                    foreach (var o in occupied)
                    {
                        // Rectangle.IntersectsWith treats rectangles that only share an edge as
                        // not overlapping, and it tests the whole cell rather than the object.
                        if (candidate.IntersectsWith(o)) { conflict = true; break; }
                    }
                    if (!conflict) return new Point(x, y);
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the target page through commonDefs.GetPageObjectDelegate, then places all
        /// functions on it; with no functions it returns 0 and an empty list.
        /// </summary>
        public (int addedCount, List<ImportableLogicalFunction> rejectedFunctions) InsertObjectsIntoProject(bool createLabels = false)
        {
            var importData = _importData;
            if (importData == null || importData.LogicalFunctions == null || importData.LogicalFunctions.Count == 0)
                return (0, new List<ImportableLogicalFunction>());

            try
            {
                // Get page object (e.g. subpage)
                if (commonDefs.GetPageObjectDelegate == null)
                    throw new Exception("GetPageObjectDelegate is not initialized.");

                var pageObject = commonDefs.GetPageObjectDelegate(importData.FunctionOrDevice, importData.Page);
                if (pageObject == null) throw new Exception($"Page '{importData.Page?.Name ?? "unknown"}' in function '{importData.FunctionOrDevice?.Name ?? "unknown"}' not found.");

                var result = CreateInstances(importData.LogicalFunctions, pageObject, createLabels);
                return (result.ImportedObjects.Count, result.RejectedFunctions);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to insert objects into project: " + ex.Message);
                // A missing delegate or page is thrown and caught here, so the whole input list
                // comes back as rejected with a count of 0.
                return (0, importData.LogicalFunctions);
            }
        }

        /// <summary>
        /// Case-insensitive substring test against each candidate; a null or empty role matches
        /// nothing. Example: "Dimming_Value" matches "value".
        /// </summary>
        private static bool IsRole(string role, params string[] candidates)
        {
            if (string.IsNullOrEmpty(role)) return false;
            foreach (var candidate in candidates)
            {
                if (role.IndexOf(candidate, StringComparison.OrdinalIgnoreCase) >= 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps the address string in a write group for commands and a read group for feedback. It
        /// assigns the group only if a property with that exact name exists and is writable; errors
        /// are logged.
        /// </summary>
        private static void SetKnxProperty(object instance, string propertyName, string address, bool isWrite)
        {
            try
            {
                object group = null;
                if (isWrite)
                    group = new KnxWriteGroup(false, address, null);
                else
                    group = new KnxReadGroup(false, address, null, null);

                var prop = instance.GetType().GetProperty(propertyName);
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(instance, group);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error setting KNX property " + propertyName + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Values are converted with Enum.ToObject when the target is an enum, so callers can pass
        /// plain numbers such as 6 or 2. Missing properties and failures are ignored silently.
        /// </summary>
        private static void SetProperty(object instance, string propName, object value)
        {
            try
            {
                var prop = instance.GetType().GetProperty(propName);
                if (prop != null && prop.CanWrite)
                {
                    if (prop.PropertyType.IsEnum)
                        prop.SetValue(instance, Enum.ToObject(prop.PropertyType, value));
                    else
                        prop.SetValue(instance, value);
                }
            }
            catch { }
        }

        private static void SetStringPropertyIfExists(object target, string propName, string value)
        {
            try
            {
                var prop = target.GetType().GetProperty(propName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(target, value);
                }
            }
            catch { }
        }

        /// <summary>
        /// Compares the property value's ToString with the joined addresses, ignoring case. A null
        /// value counts as empty, and a missing or unreadable property reports no difference.
        /// </summary>
        private static bool CheckDiff(object instance, string propName, string newAddress)
        {
            try
            {
                var prop = instance.GetType().GetProperty(propName);
                if (prop != null)
                {
                    string current = prop.GetValue(instance)?.ToString() ?? "";
                    return !string.Equals(current, newAddress, StringComparison.OrdinalIgnoreCase);
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Gathers children from the first of Children, Objects or Items that exists, plus the Tag
        /// of each child node under tr_node. An object reachable both ways is listed twice, which
        /// only repeats its rectangle.
        /// </summary>
        private static IEnumerable<object> GetPageChildren(object pageObject)
        {
            var children = new List<object>();
            if (pageObject == null) return children;

            try
            {
                var listProp = pageObject.GetType().GetProperty("Children")
                    ?? pageObject.GetType().GetProperty("Objects")
                    ?? pageObject.GetType().GetProperty("Items");
                if (listProp != null)
                {
                    if (listProp.GetValue(pageObject) is System.Collections.IEnumerable items)
                    {
                        foreach (var item in items) children.Add(item);
                    }
                }
            }
            catch { }

            try
            {
                var nodeProp = pageObject.GetType().GetProperty("tr_node");
                if (nodeProp != null)
                {
                    if (nodeProp.GetValue(pageObject) is TreeNode node)
                    {
                        foreach (TreeNode childNode in node.Nodes)
                        {
                            if (childNode.Tag != null) children.Add(childNode.Tag);
                        }
                    }
                }
            }
            catch { }

            return children;
        }

        /// <summary>
        /// Keys match case-insensitively, so "Light" and "LIGHT" map alike; types not listed fall
        /// back to UILampada in CreateInstances.
        /// </summary>
        public static readonly Dictionary<string, string> TypeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"LIGHT", "UIComponents.UILampada"},
            {"SWITCH", "UIComponents.UILampada"},
            {"SHUTTER", "UIComponents.UIRoller"},
            {"DIMMER", "UIComponents.UILampada"},
            {"THERMOSTAT", "UIComponents.UIComfort"},
            {"HVAC", "UIComponents.UIComfort"}
        };
    }
}
