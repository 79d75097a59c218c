/*
 * Builds the full list of status descriptors that the IrisBox object publishes, and rebuilds it
 * from nothing each time generateStatusDescs runs. It first clears the old list through the base
 * class. It then adds fixed groups for the box itself: P1 readings when enabled, bundle and
 * consumption figures always, the start date, and signal strength when enabled. Next come one
 * descriptor for each enabled temperature, humidity and CO2 probe, and a group for each entry in
 * _counters. Box descriptors are registered under the box's html name and index, while counter
 * descriptors use that name with "Meter" appended and the counter's own index and object. The
 * counters seen in the counter loop then decide whether one COP descriptor is added.
 */
namespace sysComponents
{
    using commComponents;
    using System;

    public partial class SysIrisBox : SysGenericObj
    {
        /// <summary>
        /// Each descriptor below is built with the same argument pattern: a getter name, a label
        /// from the SysIrisBox resources, a descriptor type, an html name, an owner index and owner
        /// object, a number, a comm object field name, the constants 7 and 10, and the same number
        /// again. Only the getter name, label, number, comm object name and sometimes the owner
        /// differ between entries. Every descriptor is handed to addStatusToSystem right after it
        /// is built, so the order of additions follows the order of the code.
        /// </summary>
        public override void generateStatusDescs()
        {
            // Clearing comes first so that each call rebuilds the set from the current
            // configuration (P1 flag, probe flags, signal flag, counters) and does not add onto
            // descriptors left from an earlier call. Moving this call below any add would drop
            // descriptors this method had just registered.
            base.removeStatusDescs();
            // The name is read once from the base class and reused for every box-level descriptor.
            // It is changed for the counter loop and read again after it, so box-level and
            // counter-level descriptors end up under different names.
            string htmlName = base.getHtmlName();
            // The P1 group of 19 descriptors exists only while _P1_enable is set. When the flag is
            // off, none of them are added, and the clearing call above has already removed any
            // added by an earlier run.
            if (this._P1_enable)
            {
                // The P1 consumption block uses numbers 0 to 8 in order: actual value, then
                // current day, week, month and year, then last day, week, month and year. Each
                // number is passed twice, once before the comm object name and once after the
                // constants 7 and 10, and the two always match in this method.
                GenericStatusDesc gen_status_desc = new GenericStatusDesc("getP1ConsActualValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_actual_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0, "_P1_cons_actual_val_comm_obj", 7, 10, 0, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsCurrentDayValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_current_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 1, "_P1_cons_current_day_comm_obj", 7, 10, 1, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsCurrentWeekValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_current_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 2, "_P1_cons_current_week_comm_obj", 7, 10, 2, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsCurrentMonthValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_current_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 3, "_P1_cons_current_month_comm_obj", 7, 10, 3, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsCurrentYearValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_current_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 4, "_P1_cons_current_year_comm_obj", 7, 10, 4, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsLastDayValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_last_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 5, "_P1_cons_last_day_comm_obj", 7, 10, 5, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsLastWeekValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_last_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 6, "_P1_cons_last_week_comm_obj", 7, 10, 6, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsLastMonthValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_last_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 7, "_P1_cons_last_month_comm_obj", 7, 10, 7, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ConsLastYearValue", Resources.SysIrisBox.IrisBox_P1_consumption_Get_last_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 8, "_P1_cons_last_year_comm_obj", 7, 10, 8, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                // The P1 production block repeats the consumption layout with numbers shifted by
                // 17. The hex literals run 0x11 to 0x19, which is 17 to 25 in decimal, with 20
                // written in decimal for the current month. For example, last month is 8 for
                // consumption and 0x18, that is 24, for production.
                gen_status_desc = new GenericStatusDesc("getP1ProdActualValue", Resources.SysIrisBox.IrisBox_P1_production_Get_actual_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x11, "_P1_prod_actual_val_comm_obj", 7, 10, 0x11, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdCurrentDayValue", Resources.SysIrisBox.IrisBox_P1_production_Get_current_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x12, "_P1_prod_current_day_comm_obj", 7, 10, 0x12, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdCurrentWeekValue", Resources.SysIrisBox.IrisBox_P1_production_Get_current_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x13, "_P1_prod_current_week_comm_obj", 7, 10, 0x13, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdCurrentMonthValue", Resources.SysIrisBox.IrisBox_P1_production_Get_current_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 20, "_P1_prod_current_month_comm_obj", 7, 10, 20, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdCurrentYearValue", Resources.SysIrisBox.IrisBox_P1_production_Get_current_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x15, "_P1_prod_current_year_comm_obj", 7, 10, 0x15, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdLastDayValue", Resources.SysIrisBox.IrisBox_P1_production_Get_last_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x16, "_P1_prod_last_day_comm_obj", 7, 10, 0x16, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdLastWeekValue", Resources.SysIrisBox.IrisBox_P1_production_Get_last_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x17, "_P1_prod_last_week_comm_obj", 7, 10, 0x17, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdLastMonthValue", Resources.SysIrisBox.IrisBox_P1_production_Get_last_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x18, "_P1_prod_last_month_comm_obj", 7, 10, 0x18, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                gen_status_desc = new GenericStatusDesc("getP1ProdLastYearValue", Resources.SysIrisBox.IrisBox_P1_production_Get_last_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x19, "_P1_prod_last_year_comm_obj", 7, 10, 0x19, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
                // The fail status is the only P1 entry built with the ValueBin descriptor type
                // instead of Value. Its number 30 sits apart from the two blocks of nine above.
                gen_status_desc = new GenericStatusDesc("getP1FailStatus", Resources.SysIrisBox.IrisBox_P1_status_1_fail_0_good, GenericStatusDesc.GenericStatusDescType.ValueBin, 0, null, htmlName, this.index, this, 30, "_P1_fail_comm_obj", 7, 10, 30, null, null, null, null);
                base.addStatusToSystem(gen_status_desc);
            }
            // From here on, descriptors are added whatever the configuration. The first nine are
            // the bundle totals: personal, building and water, each with year, single day and
            // remaining year, numbered 40 to 48 (0x29 is 41 and 0x30 is 48).
            GenericStatusDesc status_desc = new GenericStatusDesc("getPersonalConsYearBundle", Resources.SysIrisBox.IrisBox_Personal_consumption_Bundle_year, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 40, "_pers_cons_year_bundle_comm_obj", 7, 10, 40, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsDayBundle", Resources.SysIrisBox.IrisBox_Personal_consumption_Bundle_single_day, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x29, "_pers_cons_day_bundle_comm_obj", 7, 10, 0x29, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsRemainingBundle", Resources.SysIrisBox.IrisBox_Personal_consumption_Bundle_remaining_year, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x2a, "_pers_cons_remaining_bundle_comm_obj", 7, 10, 0x2a, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // Building bundles take 43 to 45 (0x2b to 0x2d), continuing straight after the
            // personal bundles 40 to 42, so the three categories fill 40 to 48 without gaps.
            status_desc = new GenericStatusDesc("getBuildingConsYearBundle", Resources.SysIrisBox.IrisBox_Building_consumption_Bundle_year, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x2b, "_build_cons_year_bundle_comm_obj", 7, 10, 0x2b, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsDayBundle", Resources.SysIrisBox.IrisBox_Building_consumption_Bundle_single_day, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x2c, "_build_cons_day_bundle_comm_obj", 7, 10, 0x2c, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsRemainingBundle", Resources.SysIrisBox.IrisBox_Building_consumption_Bundle_remaining_year, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x2d, "_build_cons_remaining_bundle_comm_obj", 7, 10, 0x2d, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // The water bundles close the run at 46 to 48 (0x2e to 0x30). The next group starts at
            // 50, so 49 is unused.
            status_desc = new GenericStatusDesc("getWaterConsYearBundle", Resources.SysIrisBox.IrisBox_Water_consumption_Bundle_year, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x2e, "_water_cons_year_bundle_comm_obj", 7, 10, 0x2e, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsDayBundle", Resources.SysIrisBox.IrisBox_Water_consumption_Bundle_single_day, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x2f, "_water_cons_day_bundle_comm_obj", 7, 10, 0x2f, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsRemainingBundle", Resources.SysIrisBox.IrisBox_Water_consumption_Bundle_remaining_year, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x30, "_water_cons_remaining_bundle_comm_obj", 7, 10, 0x30, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // The personal percentage group uses 50 to 53 for current day, week, month and year,
            // and 60 to 63 (0x3c to 0x3f) for last day, week, month and year. The two halves of
            // every eight-entry group that follows are split by a gap in the same way.
            status_desc = new GenericStatusDesc("getPersonalConsCurrentDayBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_day_bundl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 50, "_pers_cons_current_day_bundle_comm_obj", 7, 10, 50, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsCurrentWeekBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_week_bund, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x33, "_pers_cons_current_week_bundle_comm_obj", 7, 10, 0x33, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsCurrentMonthBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_month_bun, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x34, "_pers_cons_current_month_bundle_comm_obj", 7, 10, 0x34, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsCurrentYearBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_year_bund, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x35, "_pers_cons_current_year_bundle_comm_obj", 7, 10, 0x35, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // The last-period half starts at 60, written in decimal. The remaining entries use
            // hex: 0x3d, 0x3e and 0x3f are 61, 62 and 63 for week, month and year.
            status_desc = new GenericStatusDesc("getPersonalConsLastDayBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_day_bundle_p, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 60, "_pers_cons_last_day_bundle_comm_obj", 7, 10, 60, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastWeekBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_week_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x3d, "_pers_cons_last_week_bundle_comm_obj", 7, 10, 0x3d, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastMonthBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_month_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x3e, "_pers_cons_last_month_bundle_comm_obj", 7, 10, 0x3e, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastYearBundlePercValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_year_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x3f, "_pers_cons_last_year_bundle_comm_obj", 7, 10, 0x3f, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // Personal absolute values use 70 to 73 (0x46 to 0x49) for the current periods. The
            // getter names say Last while the labels and comm object names say current, and each
            // entry's number and comm object name keep it apart from the last-period entries
            // below.
            status_desc = new GenericStatusDesc("getPersonalConsLastDayAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 70, "_pers_cons_current_day_value_comm_obj", 7, 10, 70, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastWeekAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_week_valu, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x47, "_pers_cons_current_week_value_comm_obj", 7, 10, 0x47, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastMonthAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_month_val, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x48, "_pers_cons_current_month_value_comm_obj", 7, 10, 0x48, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastYearAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_current_year_valu, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x49, "_pers_cons_current_year_value_comm_obj", 7, 10, 0x49, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // The last-period absolute values take 80 to 83 (0x50 to 0x53). They are built like
            // the current-period ones, and their getter names repeat those above, so only the
            // number, label and comm object name tell the two groups apart.
            status_desc = new GenericStatusDesc("getPersonalConsLastDayAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 80, "_pers_cons_last_day_value_comm_obj", 7, 10, 80, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastWeekAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x51, "_pers_cons_last_week_value_comm_obj", 7, 10, 0x51, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastMonthAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x52, "_pers_cons_last_month_value_comm_obj", 7, 10, 0x52, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getPersonalConsLastYearAbsValue", Resources.SysIrisBox.IrisBox_Personal_consumption_Get_last_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x53, "_pers_cons_last_year_value_comm_obj", 7, 10, 0x53, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // The building percentage values follow the personal layout, offset by 50. Current
            // periods are 100 to 103 (0x64 to 0x67) and last periods are 104 to 107 (0x68 to
            // 0x6b). Unlike the personal group, the halves here are contiguous, with no gap
            // between current year and last day.
            status_desc = new GenericStatusDesc("getBuildingConsCurrentDayBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_day_bundl, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 100, "_build_cons_current_day_bundle_comm_obj", 7, 10, 100, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsCurrentWeekBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_week_bund, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x65, "_build_cons_current_week_bundle_comm_obj", 7, 10, 0x65, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsCurrentMonthBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_month_bun, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x66, "_build_cons_current_month_bundle_comm_obj", 7, 10, 0x66, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsCurrentYearBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_year_bund, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x67, "_build_cons_current_year_bundle_comm_obj", 7, 10, 0x67, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastDayBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_day_bundle_p, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x68, "_build_cons_last_day_bundle_comm_obj", 7, 10, 0x68, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastWeekBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_week_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x69, "_build_cons_last_week_bundle_comm_obj", 7, 10, 0x69, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastMonthBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_month_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x6a, "_build_cons_last_month_bundle_comm_obj", 7, 10, 0x6a, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastYearBundlePercValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_year_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x6b, "_build_cons_last_year_bundle_comm_obj", 7, 10, 0x6b, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // Building absolute values are 110 to 113 for the current periods and 114 to 117 (0x72
            // to 0x75) for the last periods. The getter names again carry Last for both halves,
            // while the comm object names separate current from last.
            status_desc = new GenericStatusDesc("getBuildingConsLastDayAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 110, "_build_cons_current_day_value_comm_obj", 7, 10, 110, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastWeekAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_week_valu, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x6f, "_build_cons_current_week_value_comm_obj", 7, 10, 0x6f, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastMonthAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_month_val, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x70, "_build_cons_current_month_value_comm_obj", 7, 10, 0x70, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastYearAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_current_year_valu, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x71, "_build_cons_current_year_value_comm_obj", 7, 10, 0x71, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastDayAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x72, "_build_cons_last_day_value_comm_obj", 7, 10, 0x72, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastWeekAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x73, "_build_cons_last_week_value_comm_obj", 7, 10, 0x73, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastMonthAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x74, "_build_cons_last_month_value_comm_obj", 7, 10, 0x74, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getBuildingConsLastYearAbsValue", Resources.SysIrisBox.IrisBox_Building_consumption_Get_last_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x75, "_build_cons_last_year_value_comm_obj", 7, 10, 0x75, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // Water percentage values start at 150. Current periods are 150 to 153 and last
            // periods are 154 to 157 (0x9a to 0x9d), matching the contiguous building layout.
            status_desc = new GenericStatusDesc("getWaterConsCurrentDayBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_day_bundle_p, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 150, "_water_cons_current_day_bundle_comm_obj", 7, 10, 150, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsCurrentWeekBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_week_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x97, "_water_cons_current_week_bundle_comm_obj", 7, 10, 0x97, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsCurrentMonthBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_month_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x98, "_water_cons_current_month_bundle_comm_obj", 7, 10, 0x98, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsCurrentYearBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_year_bundle, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x99, "_water_cons_current_year_bundle_comm_obj", 7, 10, 0x99, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastDayBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_day_bundle_perc, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x9a, "_water_cons_last_day_bundle_comm_obj", 7, 10, 0x9a, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastWeekBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_week_bundle_per, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x9b, "_water_cons_last_week_bundle_comm_obj", 7, 10, 0x9b, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastMonthBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_month_bundle_pe, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x9c, "_water_cons_last_month_bundle_comm_obj", 7, 10, 0x9c, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastYearBundlePercValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_year_bundle_per, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x9d, "_water_cons_last_year_bundle_comm_obj", 7, 10, 0x9d, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // Water absolute values use 160 to 167 (0xa0 to 0xa7) in the same current-then-last
            // order. This closes the fixed groups; every box-level number up to here is unique
            // within the method.
            status_desc = new GenericStatusDesc("getWaterConsLastDayAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 160, "_water_cons_current_day_value_comm_obj", 7, 10, 160, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastWeekAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0xa1, "_water_cons_current_week_value_comm_obj", 7, 10, 0xa1, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastMonthAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0xa2, "_water_cons_current_month_value_comm_obj", 7, 10, 0xa2, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastYearAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_current_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0xa3, "_water_cons_current_year_value_comm_obj", 7, 10, 0xa3, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastDayAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_day_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0xa4, "_water_cons_last_day_value_comm_obj", 7, 10, 0xa4, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastWeekAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_week_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0xa5, "_water_cons_last_week_value_comm_obj", 7, 10, 0xa5, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastMonthAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_month_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0xa6, "_water_cons_last_month_value_comm_obj", 7, 10, 0xa6, null, null, null, null);
            base.addStatusToSystem(status_desc);
            status_desc = new GenericStatusDesc("getWaterConsLastYearAbsValue", Resources.SysIrisBox.IrisBox_Water_consumption_Get_last_year_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0xa7, "_water_cons_last_year_value_comm_obj", 7, 10, 0xa7, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // The probe loops assume _temperature_Probes holds at least six entries,
            // _humidity_Probes at least three and _CO2_Probes at least six. Shorter arrays would
            // throw IndexOutOfRangeException, and a null element would throw on the flag read.
            for (int i = 0; i < 6; i++)
            {
                // Each probe decides alone whether it gets a descriptor, so enabled probes need
                // not be consecutive. For example, with only probes 1 and 4 enabled, only numbers
                // 350 and 353 are added.
                if (this._temperature_Probes[i]._probe_enable)
                {
                    // The label, comm object name and number all come from the loop index. The
                    // visible probe number is i + 1, and the descriptor number is 350 + i. Worked
                    // example: with i = 2, the label reads the temperature probe text, then " 3:
                    // ", then the actual value text; the comm object is "_T3_actual_val_comm_obj",
                    // and 352 is passed in both number positions.
                    status_desc = new GenericStatusDesc("getTValue", (Resources.SysIrisBox.IrisBox_Temperature_probe + " " + (i + 1).ToString()) + ": " + Resources.SysIrisBox.Get_actual_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 350 + i, "_T" + (i + 1).ToString() + "_actual_val_comm_obj", 7, 10, 350 + i, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                }
                else
                {
                    // A disabled probe gets no descriptor and instead triggers a removal request
                    // through the base class. The request uses the box's html name and index and
                    // the fixed value 200, which is the same for every probe in this loop and the
                    // two loops below.
                    base.removeSingleStatusFromSystemByObjectHtmlNameAndIndex(htmlName, this.index, 200);
                }
            }
            // Humidity probes follow the temperature pattern with three slots and base number 360.
            // For j = 0 that gives number 360 and comm object "_H1_actual_val_comm_obj"; for j = 2
            // it gives 362 and "_H3_actual_val_comm_obj".
            for (int j = 0; j < 3; j++)
            {
                if (this._humidity_Probes[j]._probe_enable)
                {
                    // The getter name "getTValue" is shared with the temperature and CO2 entries.
                    // The number (360 + j) and the "_H" comm object name are what set these apart.
                    status_desc = new GenericStatusDesc("getTValue", (Resources.SysIrisBox.IrisBox_Humidity_probe + " " + (j + 1).ToString()) + ": " + Resources.SysIrisBox.Get_actual_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 360 + j, "_H" + (j + 1).ToString() + "_actual_val_comm_obj", 7, 10, 360 + j, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                }
                else
                {
                    base.removeSingleStatusFromSystemByObjectHtmlNameAndIndex(htmlName, this.index, 200);
                }
            }
            // CO2 probes use six slots and base number 370, so the numbers run 370 to 375. These
            // do not overlap the humidity range 360 to 362 or the temperature range 350 to 355.
            for (int k = 0; k < 6; k++)
            {
                if (this._CO2_Probes[k]._probe_enable)
                {
                    // The CO2 comm object name puts an underscore between the prefix and the probe
                    // number, unlike the temperature and humidity names. For k = 5 it is
                    // "_CO2_6_actual_val_comm_obj" with number 375.
                    status_desc = new GenericStatusDesc("getTValue", (Resources.SysIrisBox.IrisBox_CO2_probe + " " + (k + 1).ToString()) + ": " + Resources.SysIrisBox.Get_actual_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 370 + k, "_CO2_" + (k + 1).ToString() + "_actual_val_comm_obj", 7, 10, 370 + k, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                }
                else
                {
                    base.removeSingleStatusFromSystemByObjectHtmlNameAndIndex(htmlName, this.index, 200);
                }
            }
            // The start date descriptor is added on every call with number 300, just below the
            // probe ranges.
            status_desc = new GenericStatusDesc("getStartDate", Resources.SysIrisBox.IrisBox_Computation_start_date, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 300, "_start_date_comm_obj", 7, 10, 300, null, null, null, null);
            base.addStatusToSystem(status_desc);
            // Signal strength is optional and controlled by _test_signal_strength. When present it
            // takes 301 (0x12d), next to the start date.
            if (this._test_signal_strength)
            {
                status_desc = new GenericStatusDesc("getSignalStrength", Resources.SysIrisBox.IrisBox_Get_data_line_signal_strength, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 0x12d, "_signal_strength_comm_obj", 7, 10, 0x12d, null, null, null, null);
                base.addStatusToSystem(status_desc);
            }
            // These two flags collect facts across the whole counter loop and are read only after
            // it ends. The COP decision below depends on counters of different kinds, which may
            // appear in any order in _counters.
            bool hasHeatPump = false;
            bool hasHeatMeter = false;
            // Counter descriptors are registered under the box name with "Meter" appended, and
            // with the counter's own index and object instead of the box's. Their numbers 0 to 28
            // repeat box-level numbers, and this different name and owner is what keeps them
            // apart. For example, a box html name of "irisA" becomes "irisAMeter" for every
            // counter.
            htmlName = htmlName + "Meter";
            // The loop visits every counter in _counters.Values, so _counters must not be null.
            // With no counters the loop adds nothing, both flags stay false, and no COP descriptor
            // follows.
            foreach (SysIrisCounter counter in this._counters.Values)
            {
                // A heat pump counter only raises the flag here. It still falls through to the
                // generic nine-descriptor block below, since the heat pump types are not among the
                // heat meter types tested next.
                if ((counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatPump1) || (counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatPump2))
                {
                    hasHeatPump = true;
                }
                // The four heat meter types (403 and 603, each in variants 1 and 2) get the
                // extended group of 18 descriptors instead of the generic nine. Any other counter
                // type, heat pump or not, takes the generic path.
                if (((counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter403_1) || (counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter403_2)) || ((counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter603_1) || (counter.counter_type == SysIrisCounter.SysIrisCounterType.HeatMeter603_2)))
                {
                    hasHeatMeter = true;
                    // Each counter label is the meter resource text, a colon, the counter name, a
                    // hyphen and the period text. For a counter named "Boiler", the actual value
                    // label is the meter text followed by ":Boiler-" and the heating actual value
                    // text. This first entry uses number 0, like the generic path.
                    status_desc = new GenericStatusDesc("getActualValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_actual_value_heating, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0, "_meter_actual_val_comm_obj", 7, 10, 0, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    // Heating difference values use numbers 3 to 10: current day, week, month and
                    // year, then last day, week, month and year. Numbers 1 and 2 are not used for
                    // counters in this method.
                    status_desc = new GenericStatusDesc("getMeterCurrentDayValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_day_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 3, "_meter_current_day_comm_obj", 7, 10, 3, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterCurrentWeekValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_week_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 4, "_meter_current_week_comm_obj", 7, 10, 4, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterCurrentMonthValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_month_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 5, "_meter_current_month_comm_obj", 7, 10, 5, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterCurrentYearValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_year_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 6, "_meter_current_year_comm_obj", 7, 10, 6, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastDayValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_day_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 7, "_meter_last_day_comm_obj", 7, 10, 7, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastWeekValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_week_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 8, "_meter_last_week_comm_obj", 7, 10, 8, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastMonthValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_month_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 9, "_meter_last_month_comm_obj", 7, 10, 9, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastYearValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_year_heating_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 10, "_meter_last_year_comm_obj", 7, 10, 10, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    // The flow half starts at 20 with the actual flow value and mirrors the
                    // heating half, offset by 17 for the periods. Heating current day is 3 and
                    // flow current day is 0x15, that is 21; heating last year is 10 and flow last
                    // year is 0x1c, that is 28.
                    status_desc = new GenericStatusDesc("getActualValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_actual_value_flow, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 20, "_meter_actual_val_flow_comm_obj", 7, 10, 20, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    // Flow periods run 21 to 28 (0x15 to 0x1c) in the same current-then-last order
                    // as the heating periods 3 to 10.
                    status_desc = new GenericStatusDesc("getMeterCurrentDayValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_day_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x15, "_meter_current_day_flow_comm_obj", 7, 10, 0x15, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterCurrentWeekValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_week_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x16, "_meter_current_week_flow_comm_obj", 7, 10, 0x16, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterCurrentMonthValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_month_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x17, "_meter_current_month_flow_comm_obj", 7, 10, 0x17, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterCurrentYearValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_year_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x18, "_meter_current_year_flow_comm_obj", 7, 10, 0x18, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastDayValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_day_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x19, "_meter_last_day_flow_comm_obj", 7, 10, 0x19, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastWeekValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_week_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x1a, "_meter_last_week_flow_comm_obj", 7, 10, 0x1a, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastMonthValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_month_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x1b, "_meter_last_month_flow_comm_obj", 7, 10, 0x1b, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    status_desc = new GenericStatusDesc("getMeterLastYearValueFlow", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_year_flow_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0x1c, "_meter_last_year_flow_comm_obj", 7, 10, 0x1c, null, null, null, null);
                    base.addStatusToSystem(status_desc);
                    // Skipping the rest of the loop body keeps a heat meter from also getting the
                    // generic block. That block reuses numbers 0 and 3 to 10 with the same owner,
                    // so without the continue the counter would receive a second set of
                    // descriptors on those numbers.
                    continue;
                }
                // The generic block covers every counter that is not a heat meter, heat pumps
                // included. It gives nine descriptors: actual value 0 and difference values 3 to
                // 10, using the plain labels rather than the heating ones.
                status_desc = new GenericStatusDesc("getActualValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_actual_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 0, "_meter_actual_val_comm_obj", 7, 10, 0, null, null, null, null);
                base.addStatusToSystem(status_desc);
                // These entries share getter names and comm object names with the heating entries
                // of the heat meter path. Only the label text differs, so a counter gets the same
                // numbers whichever path it takes.
                status_desc = new GenericStatusDesc("getMeterCurrentDayValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_day_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 3, "_meter_current_day_comm_obj", 7, 10, 3, null, null, null, null);
                base.addStatusToSystem(status_desc);
                status_desc = new GenericStatusDesc("getMeterCurrentWeekValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_week_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 4, "_meter_current_week_comm_obj", 7, 10, 4, null, null, null, null);
                base.addStatusToSystem(status_desc);
                status_desc = new GenericStatusDesc("getMeterCurrentMonthValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_month_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 5, "_meter_current_month_comm_obj", 7, 10, 5, null, null, null, null);
                base.addStatusToSystem(status_desc);
                status_desc = new GenericStatusDesc("getMeterCurrentYearValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_current_year_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 6, "_meter_current_year_comm_obj", 7, 10, 6, null, null, null, null);
                base.addStatusToSystem(status_desc);
                status_desc = new GenericStatusDesc("getMeterLastDayValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_day_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 7, "_meter_last_day_comm_obj", 7, 10, 7, null, null, null, null);
                base.addStatusToSystem(status_desc);
                status_desc = new GenericStatusDesc("getMeterLastWeekValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_week_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 8, "_meter_last_week_comm_obj", 7, 10, 8, null, null, null, null);
                base.addStatusToSystem(status_desc);
                status_desc = new GenericStatusDesc("getMeterLastMonthValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_month_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 9, "_meter_last_month_comm_obj", 7, 10, 9, null, null, null, null);
                base.addStatusToSystem(status_desc);
                status_desc = new GenericStatusDesc("getMeterLastYearValue", (Resources.SysIrisBox.IrisBox_Meter + ":" + counter.name) + "-" + Resources.SysIrisBox.Get_last_year_diff_value, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, counter.index, counter, 10, "_meter_last_year_comm_obj", 7, 10, 10, null, null, null, null);
                base.addStatusToSystem(status_desc);
            }
            // The html name is read again from the base class so the COP descriptor is filed under
            // the box name, not the "Meter" name used for counters.
            htmlName = base.getHtmlName();
            // COP needs at least one heat pump counter and at least one heat meter counter among
            // all the counters. For example, HeatPump1 together with HeatMeter603_2 adds it, while
            // HeatPump2 alone or two heat meters alone do not.
            if (hasHeatPump && hasHeatMeter)
            {
                // The COP descriptor belongs to the box (box index and this object) and uses
                // number 500, above every other box-level number. So at most one COP descriptor is
                // added per call, however many heat pumps or heat meters there are.
                status_desc = new GenericStatusDesc("getCOP", Resources.SysIrisBox.IrisBox_Get_actual_COP, GenericStatusDesc.GenericStatusDescType.Value, 0, null, htmlName, this.index, this, 500, "_cop_comm_obj", 7, 10, 500, null, null, null, null);
                base.addStatusToSystem(status_desc);
            }
        }
    }
}
