/*
 * Computes a true/false flag for each configurable property name of SysOpenWeather and passes the
 * name and the flag to the base class's SetPropertyVisibility. The flags come from members this
 * partial class reads. _use_gateway is the master gate. _show_dinamic, _show_current and
 * _show_todayplus1 to _show_todayplus6 are section gates. Each value has its own store-trigger
 * member, and _UseSystemPosition governs the coordinates. Each flag uses the values these members
 * hold when updateProperties runs, so after any of them changes the method must run again for the
 * passed flags to match. The method assigns none of those members; its only effects are the base
 * calls.
 */
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
using commComponents;
using System.Net.Http;
using commComponents.CustomAttributes;

namespace sysComponents
{
    public partial class SysOpenWeather : SysGenericObj
    {




        /// <summary>
        /// Makes one base call per property name in a fixed order: the section switches and
        /// knx_refresh, then the dinamic section, the current section, the day sections D1 to D6,
        /// and last the two coordinates. Inside each section, each value takes four consecutive
        /// calls: its fb group, StoreTrigger, ChangePercentage and Interval names. The calls shown
        /// break down as 10 top-level calls, 57 dinamic calls, 48 for the current section, 48 for
        /// each of the six day sections and 2 for the coordinates, 405 in all.
        /// </summary>
        private void updateProperties()
        {
            // The section switch names depend on _use_gateway alone, not on their own _show_*
            // values, so they all pass true together or false together. Every section entry below
            // also ANDs in _use_gateway. Turning the gateway off therefore passes false for every
            // section entry but leaves each _show_* field as it was, and the earlier choices take
            // effect again the next time this method runs with _use_gateway true.
            base.SetPropertyVisibility("show_current",  _use_gateway);
            // A dinamic entry can pass true only when _use_gateway is true, which is also when
            // this switch's own name passes true, and _show_dinamic is set as well.
            base.SetPropertyVisibility("show_dinamic", _use_gateway);
            base.SetPropertyVisibility("show_current", _use_gateway);
            // Each day switch from todayplus1 to todayplus6 is gated here only by _use_gateway.
            // The field behind it, _show_todayplusN, is what later gates the block with the
            // matching number: D1 entries follow _show_todayplus1, D2 entries follow
            // _show_todayplus2, and so on up to D6.
            base.SetPropertyVisibility("show_todayplus1", _use_gateway);
            base.SetPropertyVisibility("show_todayplus2", _use_gateway);
            base.SetPropertyVisibility("show_todayplus3", _use_gateway);
            base.SetPropertyVisibility("show_todayplus4", _use_gateway);
            base.SetPropertyVisibility("show_todayplus5", _use_gateway);
            base.SetPropertyVisibility("show_todayplus6", _use_gateway);
            // knx_refresh stands alone. It has no StoreTrigger, ChangePercentage or Interval
            // companions and no section gate, so the flag passed for it always equals
            // _use_gateway.
            base.SetPropertyVisibility("knx_refresh",  _use_gateway);
            // Every flag from here to the end of the dinamic block starts with _show_dinamic &&
            // _use_gateway. Because && short-circuits left to right, when _show_dinamic is false
            // neither the gateway test nor any trigger comparison is evaluated for these calls.
            // knx_dinamic_set_day has no trigger group of its own, so it is the one dinamic entry
            // that depends only on the two gates.
            base.SetPropertyVisibility("knx_dinamic_set_day", _show_dinamic  && _use_gateway);
            // whats_date_showing opens the four-call pattern that the method repeats for each
            // value. The fb group name and the StoreTrigger name take the plain section gate, so
            // the trigger choice is offered as soon as the section is on. The two names after them
            // also test that chosen trigger. In the strings, the fb group carries a knx_ prefix
            // and an _fb_group suffix; the other three drop the prefix and append StoreTrigger,
            // ChangePercentage or Interval.
            base.SetPropertyVisibility("knx_dinamic_whats_date_showing_fb_group", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_whats_date_showingStoreTrigger", _show_dinamic  && _use_gateway);
            // ChangePercentage passes true only when the section gate holds and the trigger is
            // Change or Change_and_Fixed_interval. Example with _show_dinamic and _use_gateway
            // true: if dinamic_whats_date_showingStoreTrigger is Change, this call passes true and
            // the Interval call below passes false. Fixed_interval gives the reverse, and
            // Change_and_Fixed_interval makes both true. Any other value of the enum makes both
            // false even while the section is on.
            base.SetPropertyVisibility("dinamic_whats_date_showingChangePercentage", _show_dinamic  && _use_gateway && (dinamic_whats_date_showingStoreTrigger== SysLogValueStoreTrigger.Change || dinamic_whats_date_showingStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // Interval mirrors the call above and tests for Fixed_interval or
            // Change_and_Fixed_interval. The two tests share only Change_and_Fixed_interval, so
            // that is the single trigger value under which both a percentage and an interval are
            // passed true for the same value.
            base.SetPropertyVisibility("dinamic_whats_date_showingInterval", _show_dinamic  && _use_gateway && (dinamic_whats_date_showingStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_whats_date_showingStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // whats_showing has the same four-call shape but reads its own
            // dinamic_whats_showingStoreTrigger. The two groups share no trigger. One can be on
            // Change while the other is on Fixed_interval, and their percentage and interval flags
            // then differ even though both sit in the dinamic section under the same gates.
            base.SetPropertyVisibility("knx_dinamic_whats_showing_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_whats_showingStoreTrigger", _show_dinamic && _use_gateway);
            // Because of short-circuiting, dinamic_whats_showingStoreTrigger is compared only when
            // both gates are true. If that member is a property with a getter, the getter is not
            // invoked at all while either gate is false.
            base.SetPropertyVisibility("dinamic_whats_showingChangePercentage", _show_dinamic && _use_gateway && (dinamic_whats_showingStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_whats_showingStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_whats_showingInterval", _show_dinamic && _use_gateway && (dinamic_whats_showingStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_whats_showingStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // The temp, tempMax and tempMin groups, and tempfl further down, each repeat the
            // pattern with their own trigger member. The quoted names and the members compared in
            // the expressions are kept paired by hand. The compiler does not relate the literal
            // "dinamic_tempStoreTrigger" to the member dinamic_tempStoreTrigger, so renaming a
            // property leaves its literal here unchanged.
            base.SetPropertyVisibility("knx_dinamic_temp_fb_group", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempStoreTrigger", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempChangePercentage", _show_dinamic  && _use_gateway && (dinamic_tempStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_tempStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_tempInterval", _show_dinamic  && _use_gateway && (dinamic_tempStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_tempStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // Example with the section off: _show_dinamic is false and dinamic_tempMaxStoreTrigger
            // is Change_and_Fixed_interval. All four tempMax calls pass false, because the section
            // gate comes first and short-circuits the trigger test. The trigger keeps its value,
            // so setting _show_dinamic again and rerunning the method brings back both
            // ChangePercentage and Interval without any new choice.
            base.SetPropertyVisibility("knx_dinamic_tempMax_fb_group", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempMaxStoreTrigger", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempMaxChangePercentage", _show_dinamic  && _use_gateway && (dinamic_tempMaxStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_tempMaxStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_tempMaxInterval",   _show_dinamic && _use_gateway && (dinamic_tempMaxStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_tempMaxStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // Within each group, the four flags relate in a fixed way. The fb group and
            // StoreTrigger flags are always equal to each other. ChangePercentage and Interval are
            // each either false or equal to those two, so neither can be true while the first two
            // are false.
            base.SetPropertyVisibility("knx_dinamic_tempMin_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempMinStoreTrigger",  _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempMinChangePercentage",   _show_dinamic && _use_gateway && (dinamic_tempMinStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_tempMinStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_tempMinInterval",   _show_dinamic && _use_gateway && (dinamic_tempMinStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_tempMinStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // The dinamic stems are written in lower case: clouds, hum, press, tempfl, wind,
            // winddeg. The current and day blocks write their stems with capitals, such as
            // CloudsValue. Each StoreTrigger string matches, letter for letter, the member
            // compared in its expression. C# names are case-sensitive, so a copied name must keep
            // the case used here.
            base.SetPropertyVisibility("knx_dinamic_clouds_fb_group", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_cloudsStoreTrigger", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_cloudsChangePercentage", _show_dinamic  && _use_gateway && (dinamic_cloudsStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_cloudsStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_cloudsInterval", _show_dinamic  && _use_gateway && (dinamic_cloudsStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_cloudsStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // The dew_point stem keeps an underscore inside it, giving strings such as
            // dinamic_dew_pointStoreTrigger and knx_dinamic_dew_point_fb_group. The same
            // underscore spelling appears as dew_pointValue in the current block and as
            // dew_pointDNValue in the day blocks.
            base.SetPropertyVisibility("knx_dinamic_dew_point_fb_group", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_dew_pointStoreTrigger", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_dew_pointChangePercentage", _show_dinamic  && _use_gateway && (dinamic_dew_pointStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_dew_pointStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_dew_pointInterval", _show_dinamic  && _use_gateway && (dinamic_dew_pointStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_dew_pointStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // The stems hum and press occur only in the dinamic block. The current and day blocks
            // have groups spelled Humidity… and Pressure…, so a text search for one spelling does
            // not find the other.
            base.SetPropertyVisibility("knx_dinamic_hum_fb_group", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_humStoreTrigger", _show_dinamic  && _use_gateway);
            base.SetPropertyVisibility("dinamic_humChangePercentage", _show_dinamic  && _use_gateway && (dinamic_humStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_humStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_humInterval", _show_dinamic && _use_gateway && (dinamic_humStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_humStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dinamic_press_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_pressStoreTrigger", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_pressChangePercentage", _show_dinamic && _use_gateway && (dinamic_pressStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_pressStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_pressInterval", _show_dinamic && _use_gateway && (dinamic_pressStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_pressStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // tempfl is all lower case here. The current block writes tempFLValue and the day
            // blocks write tempFLDNValue. The trigger members follow the same case as their
            // strings.
            base.SetPropertyVisibility("knx_dinamic_tempfl_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempflStoreTrigger", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_tempflChangePercentage", _show_dinamic && _use_gateway && (dinamic_tempflStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_tempflStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_tempflInterval", _show_dinamic && _use_gateway && (dinamic_tempflStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_tempflStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // Weather_desc and Weather_ID keep a capital W and an inner underscore in the dinamic
            // block. The current block uses WeatherDescValue and WeatherIDValue, and the day
            // blocks use WeatherDescDNValue and WeatherIDDNValue. The StoreTrigger members follow
            // each block's spelling.
            base.SetPropertyVisibility("knx_dinamic_Weather_desc_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_Weather_descStoreTrigger", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_Weather_descChangePercentage", _show_dinamic && _use_gateway && (dinamic_Weather_descStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_Weather_descStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_Weather_descInterval", _show_dinamic && _use_gateway && (dinamic_Weather_descStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_Weather_descStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dinamic_Weather_ID_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_Weather_IDStoreTrigger", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_Weather_IDChangePercentage", _show_dinamic && _use_gateway && (dinamic_Weather_IDStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_Weather_IDStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_Weather_IDInterval", _show_dinamic && _use_gateway && (dinamic_Weather_IDStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_Weather_IDStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // wind and winddeg are the last two dinamic groups. No call after winddeg reads
            // _show_dinamic, because each later block has its own section gate.
            base.SetPropertyVisibility("knx_dinamic_wind_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_windStoreTrigger", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_windChangePercentage", _show_dinamic && _use_gateway && (dinamic_windStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_windStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_windInterval", _show_dinamic && _use_gateway && (dinamic_windStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_windStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dinamic_winddeg_fb_group", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_winddegStoreTrigger", _show_dinamic && _use_gateway);
            base.SetPropertyVisibility("dinamic_winddegChangePercentage", _show_dinamic && _use_gateway && (dinamic_winddegStoreTrigger == SysLogValueStoreTrigger.Change || dinamic_winddegStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dinamic_winddegInterval", _show_dinamic && _use_gateway && (dinamic_winddegStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dinamic_winddegStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));


            // The current block gates twelve four-call groups on _show_current && _use_gateway.
            // Unlike the dinamic block, it has no set_day entry and no whats_date_showing or
            // whats_showing groups. Its stems mix two styles: temp and wind have no Value suffix,
            // while the other ten end in Value, such as tempFLValue and PressureValue. Each fb
            // group string wraps its stem as knx_ + stem + _fb_group.
            base.SetPropertyVisibility("knx_temp_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("tempStoreTrigger", _show_current && _use_gateway);
            // Trace with _use_gateway true, _show_current true and tempStoreTrigger set to
            // Fixed_interval. knx_temp_fb_group passes true and tempStoreTrigger passes true.
            // tempChangePercentage passes false, because the trigger is neither Change nor
            // Change_and_Fixed_interval. tempInterval passes true.
            base.SetPropertyVisibility("tempChangePercentage", _show_current && _use_gateway && (tempStoreTrigger == SysLogValueStoreTrigger.Change || tempStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempInterval", _show_current && _use_gateway && (tempStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // With _use_gateway false, all four tempFLValue flags are false whatever _show_current
            // and tempFLValueStoreTrigger hold. _use_gateway appears in every one of the four
            // expressions rather than being checked once for the whole block.
            base.SetPropertyVisibility("knx_tempFLValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("tempFLValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("tempFLValueChangePercentage", _show_current && _use_gateway && (tempFLValueStoreTrigger == SysLogValueStoreTrigger.Change || tempFLValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempFLValueInterval", _show_current && _use_gateway && (tempFLValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempFLValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // Trace with both gates true and tempMaxValueStoreTrigger set to Change.
            // knx_tempMaxValue_fb_group, tempMaxValueStoreTrigger and tempMaxValueChangePercentage
            // pass true, and tempMaxValueInterval passes false.
            base.SetPropertyVisibility("knx_tempMaxValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("tempMaxValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("tempMaxValueChangePercentage", _show_current && _use_gateway && (tempMaxValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMaxValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMaxValueInterval",   _show_current && _use_gateway && (tempMaxValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMaxValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMinValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("tempMinValueStoreTrigger",  _show_current && _use_gateway);
            base.SetPropertyVisibility("tempMinValueChangePercentage",   _show_current && _use_gateway && (tempMinValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMinValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMinValueInterval",   _show_current && _use_gateway && (tempMinValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMinValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // PressureValue, CloudsValue and HumidityValue begin with a capital letter, unlike the
            // temp stems before them. The compiler checks the capitalization of the trigger
            // members in the expressions, but not that of the quoted names beside them.
            base.SetPropertyVisibility("knx_PressureValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("PressureValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("PressureValueChangePercentage", _show_current && _use_gateway && (PressureValueStoreTrigger == SysLogValueStoreTrigger.Change || PressureValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("PressureValueInterval", _show_current && _use_gateway && (PressureValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || PressureValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_CloudsValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("CloudsValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("CloudsValueChangePercentage", _show_current && _use_gateway && (CloudsValueStoreTrigger == SysLogValueStoreTrigger.Change || CloudsValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("CloudsValueInterval", _show_current && _use_gateway && (CloudsValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || CloudsValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_HumidityValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("HumidityValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("HumidityValueChangePercentage", _show_current && _use_gateway && (HumidityValueStoreTrigger == SysLogValueStoreTrigger.Change || HumidityValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("HumidityValueInterval", _show_current && _use_gateway && (HumidityValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || HumidityValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // In the current block the wind group is spelled wind, lower case and without a
            // suffix, next to WindDirectionValue. The day blocks use WindDNValue and
            // WindDirectionDNValue instead. The four wind calls test windStoreTrigger, and the
            // four WindDirectionValue calls test WindDirectionValueStoreTrigger, so the two groups
            // are set independently.
            base.SetPropertyVisibility("knx_wind_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("windStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("windChangePercentage", _show_current && _use_gateway && (windStoreTrigger == SysLogValueStoreTrigger.Change || windStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("windInterval", _show_current && _use_gateway && (windStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || windStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindDirectionValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("WindDirectionValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("WindDirectionValueChangePercentage", _show_current && _use_gateway && (WindDirectionValueStoreTrigger == SysLogValueStoreTrigger.Change || WindDirectionValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindDirectionValueInterval", _show_current && _use_gateway && (WindDirectionValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindDirectionValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // dew_pointValue is the only stem in the current block with an underscore inside it.
            // Its fb group string is therefore knx_dew_pointValue_fb_group, with an underscore
            // both inside the stem and before fb_group.
            base.SetPropertyVisibility("knx_dew_pointValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("dew_pointValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("dew_pointValueChangePercentage", _show_current && _use_gateway && (dew_pointValueStoreTrigger == SysLogValueStoreTrigger.Change || dew_pointValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dew_pointValueInterval", _show_current && _use_gateway && (dew_pointValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dew_pointValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherIDValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("WeatherIDValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("WeatherIDValueChangePercentage", _show_current && _use_gateway && (WeatherIDValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherIDValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherIDValueInterval", _show_current && _use_gateway && (WeatherIDValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherIDValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // With _show_current and _use_gateway both true, between 24 and 48 of the block's 48
            // calls pass true. Every group passes at least its fb group and StoreTrigger, and at
            // most all four when its trigger is Change_and_Fixed_interval. With either gate false,
            // all 48 pass false.
            base.SetPropertyVisibility("knx_WeatherDescValue_fb_group", _show_current && _use_gateway);
            base.SetPropertyVisibility("WeatherDescValueStoreTrigger", _show_current && _use_gateway);
            base.SetPropertyVisibility("WeatherDescValueChangePercentage", _show_current && _use_gateway && (WeatherDescValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherDescValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherDescValueInterval", _show_current && _use_gateway && (WeatherDescValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherDescValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));

            // Each day block from D1 to D6 has the same twelve-group layout as the current block,
            // gated by _show_todayplusN && _use_gateway. The stems carry DN Value, such as
            // tempD1Value and WindD1Value. temp and wind, which have no Value suffix in the
            // current block, also take the DN Value form here.
            base.SetPropertyVisibility("knx_tempD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("tempD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            // Trace with _use_gateway true, _show_todayplus1 true and tempD1ValueStoreTrigger set
            // to Change_and_Fixed_interval: all four tempD1Value calls pass true. Setting only
            // _show_todayplus1 to false and rerunning drops all four to false, while the D2 to D6
            // calls are unaffected.
            base.SetPropertyVisibility("tempD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (tempD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempD1ValueInterval", _show_todayplus1 && _use_gateway && (tempD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // In the day stems the day number sits just before Value, after the rest of the stem.
            // It is tempFLD1Value, not tempFLValueD1, and the same order holds for tempMaxD1Value,
            // PressureD1Value and the other groups.
            base.SetPropertyVisibility("knx_tempFLD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("tempFLD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("tempFLD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (tempFLD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempFLD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempFLD1ValueInterval", _show_todayplus1 && _use_gateway && (tempFLD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempFLD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMaxD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (tempMaxD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMaxD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMaxD1ValueInterval",   _show_todayplus1 && _use_gateway && (tempMaxD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMaxD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMinD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("tempMinD1ValueStoreTrigger",  _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("tempMinD1ValueChangePercentage",   _show_todayplus1 && _use_gateway && (tempMinD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMinD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMinD1ValueInterval",   _show_todayplus1 && _use_gateway && (tempMinD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMinD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_PressureD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("PressureD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("PressureD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (PressureD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || PressureD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("PressureD1ValueInterval", _show_todayplus1 && _use_gateway && (PressureD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || PressureD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_CloudsD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("CloudsD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("CloudsD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (CloudsD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || CloudsD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("CloudsD1ValueInterval", _show_todayplus1 && _use_gateway && (CloudsD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || CloudsD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_HumidityD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("HumidityD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("HumidityD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (HumidityD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || HumidityD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("HumidityD1ValueInterval", _show_todayplus1 && _use_gateway && (HumidityD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || HumidityD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // WindD1Value and WindDirectionD1Value are separate groups with separate trigger
            // members. A trigger choice on one changes only the ChangePercentage and Interval
            // flags of that group.
            base.SetPropertyVisibility("knx_WindD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WindD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WindD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (WindD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindD1ValueInterval", _show_todayplus1 && _use_gateway && (WindD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindDirectionD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (WindDirectionD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindDirectionD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindDirectionD1ValueInterval", _show_todayplus1 && _use_gateway && (WindDirectionD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindDirectionD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dew_pointD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (dew_pointD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || dew_pointD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dew_pointD1ValueInterval", _show_todayplus1 && _use_gateway && (dew_pointD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dew_pointD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherIDD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (WeatherIDD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherIDD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherIDD1ValueInterval", _show_todayplus1 && _use_gateway && (WeatherIDD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherIDD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherDescD1Value_fb_group", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD1ValueStoreTrigger", _show_todayplus1 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD1ValueChangePercentage", _show_todayplus1 && _use_gateway && (WeatherDescD1ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherDescD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherDescD1ValueInterval", _show_todayplus1 && _use_gateway && (WeatherDescD1ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherDescD1ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));

            // Changing _show_todayplus2 affects only the 48 calls of the D2 block. D1 above and D3
            // below read their own switches, so one day's entries can pass true while its
            // neighbours pass false.
            base.SetPropertyVisibility("knx_tempD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (tempD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempD2ValueInterval", _show_todayplus2 && _use_gateway && (tempD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempFLD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempFLD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempFLD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (tempFLD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempFLD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempFLD2ValueInterval", _show_todayplus2 && _use_gateway && (tempFLD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempFLD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMaxD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (tempMaxD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMaxD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMaxD2ValueInterval",   _show_todayplus2 && _use_gateway && (tempMaxD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMaxD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMinD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempMinD2ValueStoreTrigger",  _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("tempMinD2ValueChangePercentage",   _show_todayplus2 && _use_gateway && (tempMinD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMinD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMinD2ValueInterval",   _show_todayplus2 && _use_gateway && (tempMinD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMinD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_PressureD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("PressureD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("PressureD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (PressureD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || PressureD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("PressureD2ValueInterval", _show_todayplus2 && _use_gateway && (PressureD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || PressureD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_CloudsD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("CloudsD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("CloudsD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (CloudsD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || CloudsD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("CloudsD2ValueInterval", _show_todayplus2 && _use_gateway && (CloudsD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || CloudsD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_HumidityD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("HumidityD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("HumidityD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (HumidityD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || HumidityD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("HumidityD2ValueInterval", _show_todayplus2 && _use_gateway && (HumidityD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || HumidityD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WindD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WindD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (WindD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindD2ValueInterval", _show_todayplus2 && _use_gateway && (WindD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindDirectionD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (WindDirectionD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindDirectionD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindDirectionD2ValueInterval", _show_todayplus2 && _use_gateway && (WindDirectionD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindDirectionD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dew_pointD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (dew_pointD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || dew_pointD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dew_pointD2ValueInterval", _show_todayplus2 && _use_gateway && (dew_pointD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dew_pointD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherIDD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (WeatherIDD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherIDD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherIDD2ValueInterval", _show_todayplus2 && _use_gateway && (WeatherIDD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherIDD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherDescD2Value_fb_group", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD2ValueStoreTrigger", _show_todayplus2 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD2ValueChangePercentage", _show_todayplus2 && _use_gateway && (WeatherDescD2ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherDescD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherDescD2ValueInterval", _show_todayplus2 && _use_gateway && (WeatherDescD2ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherDescD2ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));

            // Nested-gate example for D3: _use_gateway true, _show_todayplus3 false, and
            // CloudsD3ValueStoreTrigger set to Change. CloudsD3ValueChangePercentage passes false
            // even though the trigger alone would allow it, because _show_todayplus3 is tested
            // first and short-circuits the rest.
            base.SetPropertyVisibility("knx_tempD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempD3ValueStoreTrigger", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempD3ValueChangePercentage", _show_todayplus3 && _use_gateway && (tempD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempD3ValueInterval", _show_todayplus3 && _use_gateway && (tempD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempFLD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempFLD3ValueStoreTrigger", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempFLD3ValueChangePercentage", _show_todayplus3 && _use_gateway && (tempFLD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempFLD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempFLD3ValueInterval", _show_todayplus3 && _use_gateway && (tempFLD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempFLD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMaxD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD3ValueStoreTrigger", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD3ValueChangePercentage", _show_todayplus3 && _use_gateway && (tempMaxD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMaxD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMaxD3ValueInterval",   _show_todayplus3 && _use_gateway && (tempMaxD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMaxD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMinD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempMinD3ValueStoreTrigger",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("tempMinD3ValueChangePercentage",   _show_todayplus3 && _use_gateway && (tempMinD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMinD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMinD3ValueInterval",   _show_todayplus3 && _use_gateway && (tempMinD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMinD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_PressureD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("PressureD3ValueStoreTrigger", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("PressureD3ValueChangePercentage", _show_todayplus3 && _use_gateway && (PressureD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || PressureD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("PressureD3ValueInterval", _show_todayplus3 && _use_gateway && (PressureD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || PressureD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_CloudsD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("CloudsD3ValueStoreTrigger", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("CloudsD3ValueChangePercentage",  _show_todayplus3 && _use_gateway && (CloudsD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || CloudsD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("CloudsD3ValueInterval",  _show_todayplus3 && _use_gateway && (CloudsD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || CloudsD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_HumidityD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("HumidityD3ValueStoreTrigger",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("HumidityD3ValueChangePercentage",  _show_todayplus3 && _use_gateway && (HumidityD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || HumidityD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("HumidityD3ValueInterval",  _show_todayplus3 && _use_gateway && (HumidityD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || HumidityD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WindD3ValueStoreTrigger",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WindD3ValueChangePercentage",  _show_todayplus3 && _use_gateway && (WindD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindD3ValueInterval",  _show_todayplus3 && _use_gateway && (WindD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindDirectionD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD3ValueStoreTrigger",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD3ValueChangePercentage", _show_todayplus3 && _use_gateway && (WindDirectionD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindDirectionD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindDirectionD3ValueInterval",  _show_todayplus3 && _use_gateway && (WindDirectionD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindDirectionD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dew_pointD3Value_fb_group", _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD3ValueStoreTrigger",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD3ValueChangePercentage",  _show_todayplus3 && _use_gateway && (dew_pointD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || dew_pointD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dew_pointD3ValueInterval",  _show_todayplus3 && _use_gateway && (dew_pointD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dew_pointD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherIDD3Value_fb_group",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD3ValueStoreTrigger",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD3ValueChangePercentage", _show_todayplus3 && _use_gateway && (WeatherIDD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherIDD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherIDD3ValueInterval", _show_todayplus3 && _use_gateway && (WeatherIDD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherIDD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherDescD3Value_fb_group",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD3ValueStoreTrigger",  _show_todayplus3 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD3ValueChangePercentage",  _show_todayplus3 && _use_gateway && (WeatherDescD3ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherDescD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherDescD3ValueInterval",  _show_todayplus3 && _use_gateway && (WeatherDescD3ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherDescD3ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));

            // Nothing in the method loops over days, so every day block is written out in full. A
            // value added to the day sections needs four calls in each of the six blocks, each
            // with its own DN stem and _show_todayplusN gate. If one block is left out, this
            // method never passes that day's new names to SetPropertyVisibility.
            base.SetPropertyVisibility("knx_tempD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (tempD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempD4ValueInterval", _show_todayplus4 && _use_gateway && (tempD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempFLD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempFLD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempFLD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (tempFLD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempFLD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempFLD4ValueInterval", _show_todayplus4 && _use_gateway && (tempFLD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempFLD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMaxD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (tempMaxD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMaxD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMaxD4ValueInterval",   _show_todayplus4 && _use_gateway && (tempMaxD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMaxD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMinD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempMinD4ValueStoreTrigger",  _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("tempMinD4ValueChangePercentage",   _show_todayplus4 && _use_gateway && (tempMinD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMinD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMinD4ValueInterval",   _show_todayplus4 && _use_gateway && (tempMinD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMinD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_PressureD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("PressureD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("PressureD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (PressureD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || PressureD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("PressureD4ValueInterval", _show_todayplus4 && _use_gateway && (PressureD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || PressureD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_CloudsD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("CloudsD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("CloudsD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (CloudsD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || CloudsD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("CloudsD4ValueInterval", _show_todayplus4 && _use_gateway && (CloudsD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || CloudsD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_HumidityD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("HumidityD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("HumidityD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (HumidityD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || HumidityD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("HumidityD4ValueInterval", _show_todayplus4 && _use_gateway && (HumidityD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || HumidityD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WindD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WindD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (WindD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindD4ValueInterval", _show_todayplus4 && _use_gateway && (WindD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindDirectionD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (WindDirectionD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindDirectionD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindDirectionD4ValueInterval", _show_todayplus4 && _use_gateway && (WindDirectionD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindDirectionD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dew_pointD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (dew_pointD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || dew_pointD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dew_pointD4ValueInterval", _show_todayplus4 && _use_gateway && (dew_pointD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dew_pointD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherIDD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (WeatherIDD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherIDD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherIDD4ValueInterval", _show_todayplus4 && _use_gateway && (WeatherIDD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherIDD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherDescD4Value_fb_group", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD4ValueStoreTrigger", _show_todayplus4 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD4ValueChangePercentage", _show_todayplus4 && _use_gateway && (WeatherDescD4ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherDescD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherDescD4ValueInterval", _show_todayplus4 && _use_gateway && (WeatherDescD4ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherDescD4ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));

            // Every one of the 48 D5 calls reads _show_todayplus5. Setting _show_todayplus5 while
            // _use_gateway is false still passes false for all of them.
            base.SetPropertyVisibility("knx_tempD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (tempD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempD5ValueInterval", _show_todayplus5 && _use_gateway && (tempD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempFLD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempFLD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempFLD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (tempFLD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempFLD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempFLD5ValueInterval", _show_todayplus5 && _use_gateway && (tempFLD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempFLD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMaxD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (tempMaxD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMaxD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMaxD5ValueInterval",   _show_todayplus5 && _use_gateway && (tempMaxD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMaxD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMinD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempMinD5ValueStoreTrigger",  _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("tempMinD5ValueChangePercentage",   _show_todayplus5 && _use_gateway && (tempMinD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMinD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMinD5ValueInterval",   _show_todayplus5 && _use_gateway && (tempMinD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMinD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_PressureD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("PressureD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("PressureD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (PressureD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || PressureD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("PressureD5ValueInterval", _show_todayplus5 && _use_gateway && (PressureD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || PressureD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_CloudsD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("CloudsD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("CloudsD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (CloudsD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || CloudsD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("CloudsD5ValueInterval", _show_todayplus5 && _use_gateway && (CloudsD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || CloudsD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_HumidityD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("HumidityD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("HumidityD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (HumidityD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || HumidityD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("HumidityD5ValueInterval", _show_todayplus5 && _use_gateway && (HumidityD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || HumidityD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WindD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WindD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (WindD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindD5ValueInterval", _show_todayplus5 && _use_gateway && (WindD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindDirectionD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (WindDirectionD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindDirectionD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindDirectionD5ValueInterval", _show_todayplus5 && _use_gateway && (WindDirectionD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindDirectionD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dew_pointD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (dew_pointD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || dew_pointD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dew_pointD5ValueInterval", _show_todayplus5 && _use_gateway && (dew_pointD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dew_pointD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherIDD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (WeatherIDD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherIDD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherIDD5ValueInterval", _show_todayplus5 && _use_gateway && (WeatherIDD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherIDD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherDescD5Value_fb_group", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD5ValueStoreTrigger", _show_todayplus5 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD5ValueChangePercentage", _show_todayplus5 && _use_gateway && (WeatherDescD5ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherDescD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherDescD5ValueInterval", _show_todayplus5 && _use_gateway && (WeatherDescD5ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherDescD5ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));

            // D6 is the last day block and the last code that reads _use_gateway. With
            // _use_gateway set, every _show_* flag set and every trigger at
            // Change_and_Fixed_interval, all 403 calls from the start of the method to the end of
            // this block pass true. The remaining two calls depend only on _UseSystemPosition.
            base.SetPropertyVisibility("knx_tempD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (tempD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempD6ValueInterval", _show_todayplus6 && _use_gateway && (tempD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempFLD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempFLD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempFLD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (tempFLD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempFLD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempFLD6ValueInterval", _show_todayplus6 && _use_gateway && (tempFLD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempFLD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMaxD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempMaxD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (tempMaxD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMaxD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMaxD6ValueInterval",   _show_todayplus6 && _use_gateway && (tempMaxD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMaxD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_tempMinD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempMinD6ValueStoreTrigger",  _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("tempMinD6ValueChangePercentage",   _show_todayplus6 && _use_gateway && (tempMinD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || tempMinD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("tempMinD6ValueInterval",   _show_todayplus6 && _use_gateway && (tempMinD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || tempMinD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_PressureD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("PressureD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("PressureD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (PressureD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || PressureD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("PressureD6ValueInterval", _show_todayplus6 && _use_gateway && (PressureD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || PressureD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_CloudsD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("CloudsD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("CloudsD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (CloudsD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || CloudsD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("CloudsD6ValueInterval", _show_todayplus6 && _use_gateway && (CloudsD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || CloudsD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_HumidityD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("HumidityD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("HumidityD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (HumidityD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || HumidityD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("HumidityD6ValueInterval", _show_todayplus6 && _use_gateway && (HumidityD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || HumidityD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WindD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WindD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (WindD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindD6ValueInterval", _show_todayplus6 && _use_gateway && (WindD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WindDirectionD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WindDirectionD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (WindDirectionD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || WindDirectionD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WindDirectionD6ValueInterval", _show_todayplus6 && _use_gateway && (WindDirectionD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WindDirectionD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_dew_pointD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("dew_pointD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (dew_pointD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || dew_pointD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("dew_pointD6ValueInterval", _show_todayplus6 && _use_gateway && (dew_pointD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || dew_pointD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("knx_WeatherIDD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WeatherIDD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (WeatherIDD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherIDD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherIDD6ValueInterval", _show_todayplus6 && _use_gateway && (WeatherIDD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherIDD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            // WeatherDescD6Value is the last four-call group. Its ChangePercentage and Interval
            // flags follow the same two trigger tests as every earlier group, reading
            // WeatherDescD6ValueStoreTrigger.
            base.SetPropertyVisibility("knx_WeatherDescD6Value_fb_group", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD6ValueStoreTrigger", _show_todayplus6 && _use_gateway);
            base.SetPropertyVisibility("WeatherDescD6ValueChangePercentage", _show_todayplus6 && _use_gateway && (WeatherDescD6ValueStoreTrigger == SysLogValueStoreTrigger.Change || WeatherDescD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));
            base.SetPropertyVisibility("WeatherDescD6ValueInterval", _show_todayplus6 && _use_gateway && (WeatherDescD6ValueStoreTrigger == SysLogValueStoreTrigger.Fixed_interval || WeatherDescD6ValueStoreTrigger == SysLogValueStoreTrigger.Change_and_Fixed_interval));

            // The coordinates ignore _use_gateway and every section switch and depend only on
            // _UseSystemPosition. Example: with _use_gateway false and _UseSystemPosition false,
            // latitude passes true while every call before it except none passes false, leaving
            // all earlier calls false. With _UseSystemPosition true, latitude passes false
            // whatever the gates hold.
            base.SetPropertyVisibility("latitude", !_UseSystemPosition);
            // longitude uses the same expression as latitude, so the two always receive the same
            // flag.
            base.SetPropertyVisibility("longitude", !_UseSystemPosition);
        }
    }
}
