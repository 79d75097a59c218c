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
    internal class RandomPulseViewModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RandomPulseViewModel() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Timer.Resources.RandomPulseViewModel", typeof(RandomPulseViewModel).Assembly);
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
        ///   查詢類似 Second 的當地語系化字串。
        /// </summary>
        internal static string off_uom {
            get {
                return ResourceManager.GetString("off_uom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string off_uomCat {
            get {
                return ResourceManager.GetString("off_uomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the Off-time unit. 的當地語系化字串。
        /// </summary>
        internal static string off_uomDescription {
            get {
                return ResourceManager.GetString("off_uomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Second 的當地語系化字串。
        /// </summary>
        internal static string on_uom {
            get {
                return ResourceManager.GetString("on_uom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string on_uomCat {
            get {
                return ResourceManager.GetString("on_uomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the On-time unit. 的當地語系化字串。
        /// </summary>
        internal static string on_uomDescription {
            get {
                return ResourceManager.GetString("on_uomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1 的當地語系化字串。
        /// </summary>
        internal static string time_for_off_max {
            get {
                return ResourceManager.GetString("time_for_off_max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string time_for_off_maxCat {
            get {
                return ResourceManager.GetString("time_for_off_maxCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the max value of Off-time. 的當地語系化字串。
        /// </summary>
        internal static string time_for_off_maxDescription {
            get {
                return ResourceManager.GetString("time_for_off_maxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1 的當地語系化字串。
        /// </summary>
        internal static string time_for_off_min {
            get {
                return ResourceManager.GetString("time_for_off_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string time_for_off_minCat {
            get {
                return ResourceManager.GetString("time_for_off_minCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the min value of Off-time. 的當地語系化字串。
        /// </summary>
        internal static string time_for_off_minDescription {
            get {
                return ResourceManager.GetString("time_for_off_minDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 3 的當地語系化字串。
        /// </summary>
        internal static string time_for_on_max {
            get {
                return ResourceManager.GetString("time_for_on_max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string time_for_on_maxCat {
            get {
                return ResourceManager.GetString("time_for_on_maxCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the max value of On-time. 的當地語系化字串。
        /// </summary>
        internal static string time_for_on_maxDescription {
            get {
                return ResourceManager.GetString("time_for_on_maxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1 的當地語系化字串。
        /// </summary>
        internal static string time_for_on_min {
            get {
                return ResourceManager.GetString("time_for_on_min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string time_for_on_minCat {
            get {
                return ResourceManager.GetString("time_for_on_minCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the min value of On-time. 的當地語系化字串。
        /// </summary>
        internal static string time_for_on_minDescription {
            get {
                return ResourceManager.GetString("time_for_on_minDescription", resourceCulture);
            }
        }
    }
}
