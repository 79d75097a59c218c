namespace NetworkModel.Nodes.Timer.Resources {
    
    
    /// <summary>
    ///   一個會用於查閱當地語系化字串等的強類型資源類別。
    /// </summary>
    // 這個類別是自動4由 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具自動產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (以 /str 作為命令選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StairwellViewModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StairwellViewModel() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Timer.Resources.StairwellViewModel", typeof(StairwellViewModel).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此強類型資源類別，為所有資源查閱
        ///   覆寫目前執行緒的 CurrentUICulture 屬性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 Can Be Turned Off When Time Out的當地語系化字串。
        /// </summary>
        internal static string can_be_turned_off {
            get {
                return ResourceManager.GetString("can_be_turned_off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 General的當地語系化字串。
        /// </summary>
        internal static string can_be_turned_offCat {
            get {
                return ResourceManager.GetString("can_be_turned_offCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 若啟用此參數,一旦倒數的剩餘時間大於0時, 表示計時未結束的狀態下, 如果收到關閉訊號,也會強制輸出關閉訊號; 若關閉此參數, 即使倒數的剩餘時間大於0時, 也無法關閉。的當地語系化字串。
        /// </summary>
        internal static string can_be_turned_offDescription {
            get {
                return ResourceManager.GetString("can_be_turned_offDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Second的當地語系化字串。
        /// </summary>
        internal static string duration_uom {
            get {
                return ResourceManager.GetString("duration_uom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter的當地語系化字串。
        /// </summary>
        internal static string duration_uomCat {
            get {
                return ResourceManager.GetString("duration_uomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 On Duration 的時間單位。的當地語系化字串。
        /// </summary>
        internal static string duration_uomDescription {
            get {
                return ResourceManager.GetString("duration_uomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1的當地語系化字串。
        /// </summary>
        internal static string on_duration {
            get {
                return ResourceManager.GetString("on_duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter的當地語系化字串。
        /// </summary>
        internal static string on_durationCat {
            get {
                return ResourceManager.GetString("on_durationCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 On Duration 的時間值。的當地語系化字串。
        /// </summary>
        internal static string on_durationDescription {
            get {
                return ResourceManager.GetString("on_durationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 True的當地語系化字串。
        /// </summary>
        internal static string retrigger {
            get {
                return ResourceManager.GetString("retrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 General的當地語系化字串。
        /// </summary>
        internal static string retriggerCat {
            get {
                return ResourceManager.GetString("retriggerCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 True: 訊號重複開啟, timer會重設為 on duration.
        ///False: 訊號重複開啟,不會重設timer. 的當地語系化字串。
        /// </summary>
        internal static string retriggerDescription {
            get {
                return ResourceManager.GetString("retriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 True的當地語系化字串。
        /// </summary>
        internal static string show_time_left {
            get {
                return ResourceManager.GetString("show_time_left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 General的當地語系化字串。
        /// </summary>
        internal static string show_time_leftCat {
            get {
                return ResourceManager.GetString("show_time_leftCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 若啟用,timer會顯示在畫布上。的當地語系化字串。
        /// </summary>
        internal static string show_time_leftDescription {
            get {
                return ResourceManager.GetString("show_time_leftDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1the time for the warning的當地語系化字串。
        /// </summary>
        internal static string time_for_warn {
            get {
                return ResourceManager.GetString("time_for_warn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter的當地語系化字串。
        /// </summary>
        internal static string time_for_warnCat {
            get {
                return ResourceManager.GetString("time_for_warnCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 The time for the warning的當地語系化字串。
        /// </summary>
        internal static string time_for_warnDescription {
            get {
                return ResourceManager.GetString("time_for_warnDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 # }的當地語系化字串。
        /// </summary>
        internal static string time_left_label {
            get {
                return ResourceManager.GetString("time_left_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Hour的當地語系化字串。
        /// </summary>
        internal static string time_left_uom {
            get {
                return ResourceManager.GetString("time_left_uom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter的當地語系化字串。
        /// </summary>
        internal static string time_left_uomCat {
            get {
                return ResourceManager.GetString("time_left_uomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 The time unit to be shown in the label. {0:N2} {1}的當地語系化字串。
        /// </summary>
        internal static string time_left_uomDescription {
            get {
                return ResourceManager.GetString("time_left_uomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 timer for on override的當地語系化字串。
        /// </summary>
        internal static string timer_for_on_override {
            get {
                return ResourceManager.GetString("timer_for_on_override", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 0.2的當地語系化字串。
        /// </summary>
        internal static string update_interval {
            get {
                return ResourceManager.GetString("update_interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter的當地語系化字串。
        /// </summary>
        internal static string update_intervalCat {
            get {
                return ResourceManager.GetString("update_intervalCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Set the interval for the label showing the remained time.的當地語系化字串。
        /// </summary>
        internal static string update_intervalDescription {
            get {
                return ResourceManager.GetString("update_intervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Second的當地語系化字串。
        /// </summary>
        internal static string warn_uom {
            get {
                return ResourceManager.GetString("warn_uom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter的當地語系化字串。
        /// </summary>
        internal static string warn_uomCat {
            get {
                return ResourceManager.GetString("warn_uomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the warning time unit.的當地語系化字串。
        /// </summary>
        internal static string warn_uomDescription {
            get {
                return ResourceManager.GetString("warn_uomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Warning {}的當地語系化字串。
        /// </summary>
        internal static string warning_label {
            get {
                return ResourceManager.GetString("warning_label", resourceCulture);
            }
        }
    }
}
