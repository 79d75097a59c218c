/*
 * Rebuilds the whole set of status points for one weather component: it clears earlier points,
 * then registers 107 new ones in a fixed sequence. One local variable is reused for every point.
 * Each point is built with GenericStatusDesc, given a day group id and label text through
 * SetCategory, and then passed to addStatusToSystem. Every point uses the component's name, index
 * and getHtmlName() result. Its label joins the name, a hyphen and a localized string from the
 * resource class aliased as OpenWeatherRes. The groups run in this order: current conditions (14
 * points), forecast days D1 to D6 (13 each), then the selectable day (13 weather points plus 2
 * that report which day it shows).
 */
using commComponents;
using commComponents.CustomAttributes;
using System.Xml.Serialization;
using System.Windows.Forms;
using sysComponents.Resources;
using OpenWeatherRes = sysComponents.Resources.SysOpenWeather;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {
        /// <summary>
        /// Rebuilds every status point this component exposes, one block per day group: current
        /// conditions, forecast days one to six, the user-selectable day, and two points that
        /// report which day that selection shows. Each point is built, given a category, then
        /// registered, and that order holds for every point. A point keeps its category only if
        /// SetCategory runs before addStatusToSystem, so new points should follow the same three
        /// steps.
        /// </summary>
        public override void generateStatusDescs()
        {
            // Clears the points from any earlier run before registering them again. Without this,
            // calling the method a second time would register every point twice under the same
            // keys and the same comm object names.
            removeStatusDescs();

            // today
            GenericStatusDesc statusDesc = new GenericStatusDesc("Current_temp", name + "-" + OpenWeatherRes.Current_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 1, "_Current_temp_comm_obj", 10, 200, 1, this, name);
            // The first argument to SetCategory is the day group id that is shared by the points
            // of one day. Current conditions use 2, the selectable day uses 1, and forecast days
            // one to six use 3 to 8, so the id is the day offset plus 2. For example, day three
            // gets 5.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            // Each constructor call carries two numbers that play different roles. The ninth
            // argument counts upward through the whole method, from 1 here to 113 at the end, and
            // it must stay unique across every group. The thirteenth argument is the position
            // inside the group, and it starts again at 1 in each block.
            addStatusToSystem(statusDesc);

            // Max and min come right after the main temperature in every group, at positions 2 and
            // 3. The three temperatures therefore sit together wherever the group is listed.
            statusDesc = new GenericStatusDesc("Current_tempMax", name + "-" + OpenWeatherRes.Current_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 2, "_Current_tempMax_comm_obj", 10, 200, 2, this, name);
            // The id and the description text passed to SetCategory are written out again on every
            // point of a group, fourteen times in the current block. To rename a group or change
            // its id, edit each of those calls. A point left with the old pair no longer matches
            // its neighbours.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            // The same variable is passed to each registration, but it gets a newly constructed
            // GenericStatusDesc before every SetCategory and addStatusToSystem pair. Each
            // registration therefore receives its own object. Moving a SetCategory call below the
            // next constructor would tag the wrong point.
            addStatusToSystem(statusDesc);

            // The label argument joins the component name, a hyphen and the resource text for
            // Current_tempMin. For a component named Roof, the label is "Roof-" followed by that
            // text. The string is built when this method runs, so a later change of name shows up
            // in the labels only after the method is called again.
            statusDesc = new GenericStatusDesc("Current_tempMin", name + "-" + OpenWeatherRes.Current_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 3, "_Current_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // The group position is not the same as the order of registration here. Clouds are
            // registered fourth but take position 5, because the feels-like temperature below
            // takes position 4. Every group keeps this position map, so changing the number in one
            // block would make that group's order differ from the others.
            statusDesc = new GenericStatusDesc("Current_clouds", name + "-" + OpenWeatherRes.Current_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 4, "_Current_clouds_comm_obj", 10, 200, 5, this, name);
            // Up to the feels-like point, the position in the current group runs one ahead of the
            // running number: clouds 4 to 5, dew point 5 to 6, humidity 6 to 7, pressure 7 to 8.
            // Position 4 stays open until the feels-like point takes it.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Dew point is position 6 in every group: current, forecast and selectable. All of
            // them share one position map for the first eight fields: temp 1, max 2, min 3,
            // feels-like 4, clouds 5, dew point 6, humidity 7, pressure 8.
            statusDesc = new GenericStatusDesc("Current_dew_point", name + "-" + OpenWeatherRes.Current_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 5, "_Current_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Humidity is position 7 in all groups. Its running number here is 6, and in the D1
            // block it is 20, which is 6 plus the 14 points of the current group.
            statusDesc = new GenericStatusDesc("Current_hum", name + "-" + OpenWeatherRes.Current_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 6, "_Current_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Pressure is the last point whose running number and position differ by one. The next
            // point drops back to position 4, so in registration order the positions of this group
            // read 1, 2, 3, 5, 6, 7, 8, 4, then 9 to 14.
            statusDesc = new GenericStatusDesc("Current_press", name + "-" + OpenWeatherRes.Current_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 7, "_Current_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // The feels-like temperature is registered after pressure but is given position 4.
            // This places it next to the other three temperatures inside the group. The same
            // mapping is repeated in every day block.
            statusDesc = new GenericStatusDesc("Current_tempfl", name + "-" + OpenWeatherRes.Current_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 8, "_Current_tempfl_comm_obj", 10, 200, 4, this, name);
            // After this point, positions 1 to 8 of the current group are each taken exactly once,
            // with no gaps or duplicates. A new field must take an unused position or shift the
            // later positions in every group alike.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Visibility is registered only for current conditions. For that reason, in this group
            // only, the description, ID, icon, wind and wind-direction points sit one position
            // later than in the forecast groups. The description is at position 10 here and at 9
            // in the others.
            statusDesc = new GenericStatusDesc("Current_visibility", name + "-" + OpenWeatherRes.Current_visibility, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 9, "_Current_visibility_comm_obj", 10, 200, 9, this, name);
            // From visibility onward, the running number and the position are equal in this group,
            // 9 through 14. The last point has both set to 14.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Description and icon are registered as Digital and the weather ID as Analog, in
            // every group. Changing a point's type would change the kind of value its bound comm
            // object carries.
            statusDesc = new GenericStatusDesc("Current_Weather_desc", name + "-" + OpenWeatherRes.Current_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 10, "_Current_Weather_desc_comm_obj", 10, 200, 10, this, name);
            // The description point uses the ValueBin type. The temperature, cloud, humidity,
            // pressure, visibility and wind points use Value. Its running number and position are
            // both 10.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Each comm object name is the point key with a leading underscore and a "_comm_obj"
            // suffix added. For example, "Current_Weather_ID" becomes
            // "_Current_Weather_ID_comm_obj". Other code that looks up a point by its comm object
            // name depends on this exact spelling.
            statusDesc = new GenericStatusDesc("Current_Weather_ID", name + "-" + OpenWeatherRes.Current_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 11, "_Current_Weather_ID_comm_obj", 10, 200, 11, this, name);
            // Weather ID uses Value, so the type changes from description to ID to icon as
            // ValueBin, Value, ValueBin. Every later group keeps these three types in the same
            // order.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("Current_Weather_Icon", name + "-" + OpenWeatherRes.Current_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 12, "_Current_Weather_Icon_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Wind takes running number 13 and position 13 here. In the forecast and selectable
            // groups the same field is position 12. From position 9 on, the current group cannot
            // be matched to the other groups by position number alone.
            statusDesc = new GenericStatusDesc("Current_wind", name + "-" + OpenWeatherRes.Current_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 13, "_Current_wind_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // Wind direction closes the current group at position 14. The forecast groups end one
            // position earlier, at 13, because they have no visibility point.
            statusDesc = new GenericStatusDesc("Current_winddeg", name + "-" + OpenWeatherRes.Current_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 14, "_Current_winddeg_comm_obj", 10, 200, 14, this, name);
            // Once this point is registered, the current group holds 14 points, numbered 1 to 14
            // by both counts. The next running number, 15, starts the first forecast block.
            statusDesc.SetCategory(2, OpenWeatherRes.today_description);
            addStatusToSystem(statusDesc);

            // today plus 1
            statusDesc = new GenericStatusDesc("D1_temp", name + "-" + OpenWeatherRes.D1_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 15, "_D1_temp_comm_obj", 10, 200, 1, this, name);
            // The forecast blocks repeat the current block without visibility, so each one holds
            // thirteen points in the same position order. Keys and resource names follow the
            // pattern "D<n>_<field>", where n is the day offset.
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            // D1 starts its running number at 15, right after the current group's 14. Within D1
            // the numbers have no gaps, 15 through 27: thirteen numbers for thirteen points.
            addStatusToSystem(statusDesc);

            // In every forecast block the per-group positions stay the same, even though the
            // running number in the ninth argument keeps climbing from block to block.
            statusDesc = new GenericStatusDesc("D1_tempMax", name + "-" + OpenWeatherRes.D1_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 16, "_D1_tempMax_comm_obj", 10, 200, 2, this, name);
            // Each forecast label uses its own resource entry, here D1_tempMax, rather than one
            // shared entry with a day suffix. Each day's text can therefore be changed apart from
            // the others.
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D1_tempMin", name + "-" + OpenWeatherRes.D1_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 17, "_D1_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // D1 clouds takes running number 18 and position 5. This matches the current group's
            // clouds position, and clouds is the fourth point registered in both groups.
            statusDesc = new GenericStatusDesc("D1_clouds", name + "-" + OpenWeatherRes.D1_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 18, "_D1_clouds_comm_obj", 10, 200, 5, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D1_dew_point", name + "-" + OpenWeatherRes.D1_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 19, "_D1_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // Apart from key, label, type, the two numbers, comm object name and category, every
            // call passes the same values: 0, null, getHtmlName(), index, this, 10, 200, this and
            // name. getHtmlName() is called once per point, 107 times in each run.
            statusDesc = new GenericStatusDesc("D1_hum", name + "-" + OpenWeatherRes.D1_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 20, "_D1_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // Up to D1 pressure, every D1 running number is the current group's number for the
            // same field plus 14. Pressure 7 becomes 21, temperature 1 becomes 15, and clouds 4
            // becomes 18.
            statusDesc = new GenericStatusDesc("D1_press", name + "-" + OpenWeatherRes.D1_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 21, "_D1_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // D1_tempfl takes 22, still 14 above the current group's 8. From the description on,
            // the offset drops to 13, because D1 has no visibility point to match current number
            // 9. The current description 10 becomes D1 description 23.
            statusDesc = new GenericStatusDesc("D1_tempfl", name + "-" + OpenWeatherRes.D1_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 22, "_D1_tempfl_comm_obj", 10, 200, 4, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // The description sits at position 9 in the forecast groups, because these groups have
            // no visibility point to come before it.
            statusDesc = new GenericStatusDesc("D1_Weather_desc", name + "-" + OpenWeatherRes.D1_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 23, "_D1_Weather_desc_comm_obj", 10, 200, 9, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // D1_Weather_ID comes straight after the description with running number 24. Unlike
            // the blocks that follow, D1 leaves no unused number between its feels-like point and
            // its description.
            statusDesc = new GenericStatusDesc("D1_Weather_ID", name + "-" + OpenWeatherRes.D1_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 24, "_D1_Weather_ID_comm_obj", 10, 200, 10, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D1_Weather_Icon", name + "-" + OpenWeatherRes.D1_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 25, "_D1_Weather_Icon_comm_obj", 10, 200, 11, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D1_wind", name + "-" + OpenWeatherRes.D1_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 26, "_D1_wind_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // D1 ends at running number 27 and position 13. Counting 15 to 27 inclusive gives the
            // thirteen points of the block.
            statusDesc = new GenericStatusDesc("D1_winddeg", name + "-" + OpenWeatherRes.D1_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 27, "_D1_winddeg_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(3, OpenWeatherRes.todayplus1_description);
            addStatusToSystem(statusDesc);

            // today plus 2
            statusDesc = new GenericStatusDesc("D2_temp", name + "-" + OpenWeatherRes.D2_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 28, "_D2_temp_comm_obj", 10, 200, 1, this, name);
            // The category id is 4 here. This follows the offset-plus-2 rule: day two gets 2 + 2.
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            // D2 starts at running number 28, one past D1's last. Its block spans 28 to 41,
            // fourteen numbers for thirteen points, because one number is passed over before the
            // description.
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_tempMax", name + "-" + OpenWeatherRes.D2_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 29, "_D2_tempMax_comm_obj", 10, 200, 2, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_tempMin", name + "-" + OpenWeatherRes.D2_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 30, "_D2_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_clouds", name + "-" + OpenWeatherRes.D2_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 31, "_D2_clouds_comm_obj", 10, 200, 5, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_dew_point", name + "-" + OpenWeatherRes.D2_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 32, "_D2_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_hum", name + "-" + OpenWeatherRes.D2_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 33, "_D2_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_press", name + "-" + OpenWeatherRes.D2_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 34, "_D2_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            // D2_tempfl at 35 is 13 above D1_tempfl at 22, and so is every D2 point registered up
            // to here. From the description on, the gap to D1 grows to 14 because one number is
            // passed over.
            statusDesc = new GenericStatusDesc("D2_tempfl", name + "-" + OpenWeatherRes.D2_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 35, "_D2_tempfl_comm_obj", 10, 200, 4, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            // The description jumps from 35 to 37, so no point in this method takes running number
            // 36. The same one-number step comes before the description in D3 (50), D4 (64), D5
            // (78), D6 (92) and the selectable group (106). Those six numbers are never assigned
            // here.
            statusDesc = new GenericStatusDesc("D2_Weather_desc", name + "-" + OpenWeatherRes.D2_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 37, "_D2_Weather_desc_comm_obj", 10, 200, 9, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            // After the skipped number, D2's last four running numbers are 38, 39, 40 and 41 for
            // ID, icon, wind and wind direction. Their positions stay 10 to 13, the same as in D1.
            statusDesc = new GenericStatusDesc("D2_Weather_ID", name + "-" + OpenWeatherRes.D2_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 38, "_D2_Weather_ID_comm_obj", 10, 200, 10, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_Weather_Icon", name + "-" + OpenWeatherRes.D2_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 39, "_D2_Weather_Icon_comm_obj", 10, 200, 11, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_wind", name + "-" + OpenWeatherRes.D2_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 40, "_D2_wind_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D2_winddeg", name + "-" + OpenWeatherRes.D2_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 41, "_D2_winddeg_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(4, OpenWeatherRes.todayplus2_description);
            addStatusToSystem(statusDesc);

            // today plus 3
            statusDesc = new GenericStatusDesc("D3_temp", name + "-" + OpenWeatherRes.D3_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 42, "_D3_temp_comm_obj", 10, 200, 1, this, name);
            // The category id is 5 here, from three plus 2.
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            // D3 begins at 42, which is 28 plus the 14 numbers D2 spans. Counting the skip, each
            // block from D2 on starts 14 numbers after the one before it: 28, 42, 56, 70, 84, then
            // 98 for the selectable group.
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_tempMax", name + "-" + OpenWeatherRes.D3_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 43, "_D3_tempMax_comm_obj", 10, 200, 2, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_tempMin", name + "-" + OpenWeatherRes.D3_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 44, "_D3_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            // D3 clouds at 45 is D2 clouds at 31 plus 14. From D2 onward, every field in a block
            // sits exactly 14 running numbers above the same field in the block before.
            statusDesc = new GenericStatusDesc("D3_clouds", name + "-" + OpenWeatherRes.D3_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 45, "_D3_clouds_comm_obj", 10, 200, 5, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_dew_point", name + "-" + OpenWeatherRes.D3_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 46, "_D3_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_hum", name + "-" + OpenWeatherRes.D3_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 47, "_D3_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_press", name + "-" + OpenWeatherRes.D3_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 48, "_D3_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_tempfl", name + "-" + OpenWeatherRes.D3_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 49, "_D3_tempfl_comm_obj", 10, 200, 4, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            // D3's description takes 51 after the feels-like point's 49, so 50 is never assigned.
            // This is the same pattern as in D2.
            statusDesc = new GenericStatusDesc("D3_Weather_desc", name + "-" + OpenWeatherRes.D3_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 51, "_D3_Weather_desc_comm_obj", 10, 200, 9, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_Weather_ID", name + "-" + OpenWeatherRes.D3_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 52, "_D3_Weather_ID_comm_obj", 10, 200, 10, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_Weather_Icon", name + "-" + OpenWeatherRes.D3_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 53, "_D3_Weather_Icon_comm_obj", 10, 200, 11, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_wind", name + "-" + OpenWeatherRes.D3_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 54, "_D3_wind_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D3_winddeg", name + "-" + OpenWeatherRes.D3_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 55, "_D3_winddeg_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(5, OpenWeatherRes.todayplus3_description);
            // D3 ends at 55, so the next block begins at 56.
            addStatusToSystem(statusDesc);

            //today plus4
            statusDesc = new GenericStatusDesc("D4_temp", name + "-" + OpenWeatherRes.D4_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 56, "_D4_temp_comm_obj", 10, 200, 1, this, name);
            // The category id is 6 here, from four plus 2.
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            // Day four uses id 6 with the todayplus4_description text. Both values must match on
            // all thirteen SetCategory calls of this block.
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_tempMax", name + "-" + OpenWeatherRes.D4_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 57, "_D4_tempMax_comm_obj", 10, 200, 2, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_tempMin", name + "-" + OpenWeatherRes.D4_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 58, "_D4_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_clouds", name + "-" + OpenWeatherRes.D4_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 59, "_D4_clouds_comm_obj", 10, 200, 5, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_dew_point", name + "-" + OpenWeatherRes.D4_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 60, "_D4_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_hum", name + "-" + OpenWeatherRes.D4_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 61, "_D4_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_press", name + "-" + OpenWeatherRes.D4_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 62, "_D4_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_tempfl", name + "-" + OpenWeatherRes.D4_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 63, "_D4_tempfl_comm_obj", 10, 200, 4, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            // Running number 64 is passed over here, between D4_tempfl at 63 and this description
            // at 65.
            statusDesc = new GenericStatusDesc("D4_Weather_desc", name + "-" + OpenWeatherRes.D4_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 65, "_D4_Weather_desc_comm_obj", 10, 200, 9, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_Weather_ID", name + "-" + OpenWeatherRes.D4_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 66, "_D4_Weather_ID_comm_obj", 10, 200, 10, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_Weather_Icon", name + "-" + OpenWeatherRes.D4_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 67, "_D4_Weather_Icon_comm_obj", 10, 200, 11, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_wind", name + "-" + OpenWeatherRes.D4_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 68, "_D4_wind_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D4_winddeg", name + "-" + OpenWeatherRes.D4_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 69, "_D4_winddeg_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(6, OpenWeatherRes.todayplus4_description);
            addStatusToSystem(statusDesc);

            // today plus 5
            statusDesc = new GenericStatusDesc("D5_temp", name + "-" + OpenWeatherRes.D5_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 70, "_D5_temp_comm_obj", 10, 200, 1, this, name);
            // The category id is 7 here, from five plus 2.
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            // D5 starts at 70, which is D4's start of 56 plus 14.
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_tempMax", name + "-" + OpenWeatherRes.D5_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 71, "_D5_tempMax_comm_obj", 10, 200, 2, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_tempMin", name + "-" + OpenWeatherRes.D5_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 72, "_D5_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_clouds", name + "-" + OpenWeatherRes.D5_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 73, "_D5_clouds_comm_obj", 10, 200, 5, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_dew_point", name + "-" + OpenWeatherRes.D5_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 74, "_D5_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_hum", name + "-" + OpenWeatherRes.D5_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 75, "_D5_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_press", name + "-" + OpenWeatherRes.D5_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 76, "_D5_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_tempfl", name + "-" + OpenWeatherRes.D5_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 77, "_D5_tempfl_comm_obj", 10, 200, 4, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            // Here 78 is never assigned. The description takes 79, after D5_tempfl's 77.
            statusDesc = new GenericStatusDesc("D5_Weather_desc", name + "-" + OpenWeatherRes.D5_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 79, "_D5_Weather_desc_comm_obj", 10, 200, 9, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_Weather_ID", name + "-" + OpenWeatherRes.D5_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 80, "_D5_Weather_ID_comm_obj", 10, 200, 10, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_Weather_Icon", name + "-" + OpenWeatherRes.D5_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 81, "_D5_Weather_Icon_comm_obj", 10, 200, 11, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_wind", name + "-" + OpenWeatherRes.D5_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 82, "_D5_wind_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D5_winddeg", name + "-" + OpenWeatherRes.D5_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 83, "_D5_winddeg_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(7, OpenWeatherRes.todayplus5_description);
            // D5 ends at 83, and D6 begins at 84.
            addStatusToSystem(statusDesc);

            // today plus 6
            statusDesc = new GenericStatusDesc("D6_temp", name + "-" + OpenWeatherRes.D6_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 84, "_D6_temp_comm_obj", 10, 200, 1, this, name);
            // Day six uses category id 8, which is six plus 2 and the highest id in this method.
            // Ids 1 to 8 are each used by exactly one group: 1 selectable, 2 current, 3 to 8 for
            // D1 to D6.
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            // Every D6 key, comm object name and resource entry uses the D6 prefix. If the prefix
            // or a field name changes, the whole block has to change together.
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_tempMax", name + "-" + OpenWeatherRes.D6_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 85, "_D6_tempMax_comm_obj", 10, 200, 2, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_tempMin", name + "-" + OpenWeatherRes.D6_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 86, "_D6_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_clouds", name + "-" + OpenWeatherRes.D6_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 87, "_D6_clouds_comm_obj", 10, 200, 5, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_dew_point", name + "-" + OpenWeatherRes.D6_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 88, "_D6_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_hum", name + "-" + OpenWeatherRes.D6_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 89, "_D6_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_press", name + "-" + OpenWeatherRes.D6_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 90, "_D6_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_tempfl", name + "-" + OpenWeatherRes.D6_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 91, "_D6_tempfl_comm_obj", 10, 200, 4, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            // Running number 92 is passed over here. D6_tempfl holds 91 and this description takes
            // 93.
            statusDesc = new GenericStatusDesc("D6_Weather_desc", name + "-" + OpenWeatherRes.D6_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 93, "_D6_Weather_desc_comm_obj", 10, 200, 9, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_Weather_ID", name + "-" + OpenWeatherRes.D6_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 94, "_D6_Weather_ID_comm_obj", 10, 200, 10, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_Weather_Icon", name + "-" + OpenWeatherRes.D6_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 95, "_D6_Weather_Icon_comm_obj", 10, 200, 11, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("D6_wind", name + "-" + OpenWeatherRes.D6_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 96, "_D6_wind_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            // D6_winddeg at 97 is the last forecast point. The selectable group starts at 98.
            statusDesc = new GenericStatusDesc("D6_winddeg", name + "-" + OpenWeatherRes.D6_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 97, "_D6_winddeg_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(8, OpenWeatherRes.todayplus6_description);
            addStatusToSystem(statusDesc);

            // dinamic day 1
            statusDesc = new GenericStatusDesc("dinamic_temp", name + "-" + OpenWeatherRes.dinamic_temp, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 98, "_dinamic_temp_comm_obj", 10, 200, 1, this, name);
            // The selectable-day group uses category 1 and follows the same thirteen-point layout
            // as the forecast days. Any view that shows one day's fields in position order can
            // therefore show this group in the same way.
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            // Selectable-day keys start with dinamic_ and use the same field suffixes as the day
            // blocks, for example dinamic_tempMax and D3_tempMax. Each field here therefore has a
            // counterpart with the same suffix in every forecast block.
            addStatusToSystem(statusDesc);

            // The positions here match the forecast groups one for one. Keeping them the same is
            // what lets this group line up with any single forecast day.
            statusDesc = new GenericStatusDesc("dinamic_tempMax", name + "-" + OpenWeatherRes.dinamic_tempMax, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 99, "_dinamic_tempMax_comm_obj", 10, 200, 2, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_tempMin", name + "-" + OpenWeatherRes.dinamic_tempMin, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 100, "_dinamic_tempMin_comm_obj", 10, 200, 3, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_clouds", name + "-" + OpenWeatherRes.dinamic_clouds, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 101, "_dinamic_clouds_comm_obj", 10, 200, 5, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_dew_point", name + "-" + OpenWeatherRes.dinamic_dew_point, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 102, "_dinamic_dew_point_comm_obj", 10, 200, 6, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_hum", name + "-" + OpenWeatherRes.dinamic_hum, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 103, "_dinamic_hum_comm_obj", 10, 200, 7, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            // dinamic_press takes 104, which is D6_press 90 plus 14. That is the same step that
            // separates each pair of blocks from D2 on.
            statusDesc = new GenericStatusDesc("dinamic_press", name + "-" + OpenWeatherRes.dinamic_press, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 104, "_dinamic_press_comm_obj", 10, 200, 8, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_tempfl", name + "-" + OpenWeatherRes.dinamic_tempfl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 105, "_dinamic_tempfl_comm_obj", 10, 200, 4, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            // Running number 106 is never assigned. dinamic_tempfl has 105 and this description
            // takes 107, the last of the six one-number steps in this method.
            statusDesc = new GenericStatusDesc("dinamic_Weather_desc", name + "-" + OpenWeatherRes.dinamic_Weather_desc, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 107, "_dinamic_Weather_desc_comm_obj", 10, 200, 9, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_Weather_ID", name + "-" + OpenWeatherRes.dinamic_Weather_ID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 108, "_dinamic_Weather_ID_comm_obj", 10, 200, 10, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_Weather_Icon", name + "-" + OpenWeatherRes.dinamic_Weather_Icon, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 109, "_dinamic_Weather_Icon_comm_obj", 10, 200, 11, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            statusDesc = new GenericStatusDesc("dinamic_wind", name + "-" + OpenWeatherRes.dinamic_wind, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 110, "_dinamic_wind_comm_obj", 10, 200, 12, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            // dinamic_winddeg, at running number 111 and position 13, ends the weather fields of
            // this group. The two points below continue the same group at positions 14 and 15,
            // with running numbers 112 and 113.
            statusDesc = new GenericStatusDesc("dinamic_winddeg", name + "-" + OpenWeatherRes.dinamic_winddeg, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 111, "_dinamic_winddeg_comm_obj", 10, 200, 13, this, name);
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);

            // others
            statusDesc = new GenericStatusDesc("whatsshowingdinamic", name + "-" + OpenWeatherRes.WhatDayIsShowingID, GenericStatusDesc.GenericStatusDescType.Value, 0, null, getHtmlName(), index, this, 112, "_dinamic_whats_showing_comm_obj", 10, 200, 14, this, name);
            // This point is registered in the selectable-day group, at position 14, directly after
            // the thirteen weather fields. Its key, "whatsshowingdinamic", does not follow the
            // pattern "_X_comm_obj" used for the comm object name next to it, so any lookup must
            // use the key exactly as written here.
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            // The label for this point comes from the WhatDayIsShowingID resource entry rather
            // than a dinamic_ entry. It uses the Value type, like the weather ID points.
            addStatusToSystem(statusDesc);

            // This point closes the selectable-day group at position 15 and is registered as
            // Digital, unlike the Analog ID point above it. Here the key and the comm object name
            // are the same string, so the same text must be used for both kinds of lookup.
            statusDesc = new GenericStatusDesc("_dinamic_whats_date_showing_comm_obj", name + "-" + OpenWeatherRes.WhatDayIsShowingDate, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, getHtmlName(), index, this, 113, "_dinamic_whats_date_showing_comm_obj", 10, 200, 15, this, name);
            // With this point the method has registered 107 points: 14 current, 78 across D1 to
            // D6, and 15 in the selectable group. Running numbers reach 113 because six numbers in
            // between are never assigned. A point added later needs a running number that no other
            // point uses.
            statusDesc.SetCategory(1, OpenWeatherRes.dinamic_description);
            addStatusToSystem(statusDesc);
        }
    }
}
