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
    internal class OnOffDelayViewModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OnOffDelayViewModel() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Timer.Resources.OnOffDelayViewModel", typeof(OnOffDelayViewModel).Assembly);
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
        ///   查詢類似 1 的當地語系化字串。
        /// </summary>
        internal static string off_delay {
            get {
                return ResourceManager.GetString("off_delay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Second 的當地語系化字串。
        /// </summary>
        internal static string off_delay_uom {
            get {
                return ResourceManager.GetString("off_delay_uom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string off_delay_uomCat {
            get {
                return ResourceManager.GetString("off_delay_uomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the off-delay unit. 的當地語系化字串。
        /// </summary>
        internal static string off_delay_uomDescription {
            get {
                return ResourceManager.GetString("off_delay_uomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string off_delayCat {
            get {
                return ResourceManager.GetString("off_delayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the off-delay  value. 的當地語系化字串。
        /// </summary>
        internal static string off_delayDescription {
            get {
                return ResourceManager.GetString("off_delayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1 的當地語系化字串。
        /// </summary>
        internal static string on_delay {
            get {
                return ResourceManager.GetString("on_delay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Second 的當地語系化字串。
        /// </summary>
        internal static string on_delay_uom {
            get {
                return ResourceManager.GetString("on_delay_uom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string on_delay_uomCat {
            get {
                return ResourceManager.GetString("on_delay_uomCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the on-delay unit. 的當地語系化字串。
        /// </summary>
        internal static string on_delay_uomDescription {
            get {
                return ResourceManager.GetString("on_delay_uomDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Time Parameter 的當地語系化字串。
        /// </summary>
        internal static string on_delayCat {
            get {
                return ResourceManager.GetString("on_delayCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This is the on-delay  value. 的當地語系化字串。
        /// </summary>
        internal static string on_delayDescription {
            get {
                return ResourceManager.GetString("on_delayDescription", resourceCulture);
            }
        }
    }
}
