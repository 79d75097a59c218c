namespace commComponents.Resources {
    using System;
    
    
    internal partial class IconSet {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("commComponents.Resources.IconSet", typeof(IconSet).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_74_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_74_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_74_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_74_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_74_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_74_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_75_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_75_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_75_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_75_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_75_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_75_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_75_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_75_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_76_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_76_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_76_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_76_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_76_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_76_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_76_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_76_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_77_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_77_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_77_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_77_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_77_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_77_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_77_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_77_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_78_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_78_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_78_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_78_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_78_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_78_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_78_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_78_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_79_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_79_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_79_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_79_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_79_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_79_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_79_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_79_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_8_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_8_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_8_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_8_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_8_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_8_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_8_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_8_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_80_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_80_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_80_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_80_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_80_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_80_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_80_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_80_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_9_0 {
            get {
                object obj = ResourceManager.GetObject("comfort_9_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_9_1 {
            get {
                object obj = ResourceManager.GetObject("comfort_9_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_9_3 {
            get {
                object obj = ResourceManager.GetObject("comfort_9_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] comfort_9_4 {
            get {
                object obj = ResourceManager.GetObject("comfort_9_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_0_0 {
            get {
                object obj = ResourceManager.GetObject("commands_0_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_0_1 {
            get {
                object obj = ResourceManager.GetObject("commands_0_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_0_3 {
            get {
                object obj = ResourceManager.GetObject("commands_0_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_0_4 {
            get {
                object obj = ResourceManager.GetObject("commands_0_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_1_0 {
            get {
                object obj = ResourceManager.GetObject("commands_1_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_1_1 {
            get {
                object obj = ResourceManager.GetObject("commands_1_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_1_3 {
            get {
                object obj = ResourceManager.GetObject("commands_1_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_1_4 {
            get {
                object obj = ResourceManager.GetObject("commands_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_10_0 {
            get {
                object obj = ResourceManager.GetObject("commands_10_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_10_1 {
            get {
                object obj = ResourceManager.GetObject("commands_10_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_10_3 {
            get {
                object obj = ResourceManager.GetObject("commands_10_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_10_4 {
            get {
                object obj = ResourceManager.GetObject("commands_10_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_11_0 {
            get {
                object obj = ResourceManager.GetObject("commands_11_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_11_1 {
            get {
                object obj = ResourceManager.GetObject("commands_11_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_11_3 {
            get {
                object obj = ResourceManager.GetObject("commands_11_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_11_4 {
            get {
                object obj = ResourceManager.GetObject("commands_11_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_12_0 {
            get {
                object obj = ResourceManager.GetObject("commands_12_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_12_1 {
            get {
                object obj = ResourceManager.GetObject("commands_12_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_12_3 {
            get {
                object obj = ResourceManager.GetObject("commands_12_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_12_4 {
            get {
                object obj = ResourceManager.GetObject("commands_12_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_13_0 {
            get {
                object obj = ResourceManager.GetObject("commands_13_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_13_1 {
            get {
                object obj = ResourceManager.GetObject("commands_13_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_13_3 {
            get {
                object obj = ResourceManager.GetObject("commands_13_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_13_4 {
            get {
                object obj = ResourceManager.GetObject("commands_13_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_14_0 {
            get {
                object obj = ResourceManager.GetObject("commands_14_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_14_1 {
            get {
                object obj = ResourceManager.GetObject("commands_14_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_14_3 {
            get {
                object obj = ResourceManager.GetObject("commands_14_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_14_4 {
            get {
                object obj = ResourceManager.GetObject("commands_14_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_15_0 {
            get {
                object obj = ResourceManager.GetObject("commands_15_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_15_1 {
            get {
                object obj = ResourceManager.GetObject("commands_15_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_15_3 {
            get {
                object obj = ResourceManager.GetObject("commands_15_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_15_4 {
            get {
                object obj = ResourceManager.GetObject("commands_15_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_16_0 {
            get {
                object obj = ResourceManager.GetObject("commands_16_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_16_1 {
            get {
                object obj = ResourceManager.GetObject("commands_16_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_16_3 {
            get {
                object obj = ResourceManager.GetObject("commands_16_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_16_4 {
            get {
                object obj = ResourceManager.GetObject("commands_16_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_17_0 {
            get {
                object obj = ResourceManager.GetObject("commands_17_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_17_1 {
            get {
                object obj = ResourceManager.GetObject("commands_17_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_17_3 {
            get {
                object obj = ResourceManager.GetObject("commands_17_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_17_4 {
            get {
                object obj = ResourceManager.GetObject("commands_17_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_18_0 {
            get {
                object obj = ResourceManager.GetObject("commands_18_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_18_1 {
            get {
                object obj = ResourceManager.GetObject("commands_18_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_18_3 {
            get {
                object obj = ResourceManager.GetObject("commands_18_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_18_4 {
            get {
                object obj = ResourceManager.GetObject("commands_18_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_19_0 {
            get {
                object obj = ResourceManager.GetObject("commands_19_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_19_1 {
            get {
                object obj = ResourceManager.GetObject("commands_19_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_19_3 {
            get {
                object obj = ResourceManager.GetObject("commands_19_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_19_4 {
            get {
                object obj = ResourceManager.GetObject("commands_19_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_2_0 {
            get {
                object obj = ResourceManager.GetObject("commands_2_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_2_1 {
            get {
                object obj = ResourceManager.GetObject("commands_2_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_2_3 {
            get {
                object obj = ResourceManager.GetObject("commands_2_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_2_4 {
            get {
                object obj = ResourceManager.GetObject("commands_2_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_20_0 {
            get {
                object obj = ResourceManager.GetObject("commands_20_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_20_1 {
            get {
                object obj = ResourceManager.GetObject("commands_20_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_20_3 {
            get {
                object obj = ResourceManager.GetObject("commands_20_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_20_4 {
            get {
                object obj = ResourceManager.GetObject("commands_20_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_21_0 {
            get {
                object obj = ResourceManager.GetObject("commands_21_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_21_1 {
            get {
                object obj = ResourceManager.GetObject("commands_21_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_21_3 {
            get {
                object obj = ResourceManager.GetObject("commands_21_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_21_4 {
            get {
                object obj = ResourceManager.GetObject("commands_21_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_22_0 {
            get {
                object obj = ResourceManager.GetObject("commands_22_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_22_1 {
            get {
                object obj = ResourceManager.GetObject("commands_22_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_22_3 {
            get {
                object obj = ResourceManager.GetObject("commands_22_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_22_4 {
            get {
                object obj = ResourceManager.GetObject("commands_22_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_23_0 {
            get {
                object obj = ResourceManager.GetObject("commands_23_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_23_1 {
            get {
                object obj = ResourceManager.GetObject("commands_23_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_23_3 {
            get {
                object obj = ResourceManager.GetObject("commands_23_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_23_4 {
            get {
                object obj = ResourceManager.GetObject("commands_23_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_24_0 {
            get {
                object obj = ResourceManager.GetObject("commands_24_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_24_1 {
            get {
                object obj = ResourceManager.GetObject("commands_24_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_24_3 {
            get {
                object obj = ResourceManager.GetObject("commands_24_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_24_4 {
            get {
                object obj = ResourceManager.GetObject("commands_24_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_25_0 {
            get {
                object obj = ResourceManager.GetObject("commands_25_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_25_1 {
            get {
                object obj = ResourceManager.GetObject("commands_25_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_25_3 {
            get {
                object obj = ResourceManager.GetObject("commands_25_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_25_4 {
            get {
                object obj = ResourceManager.GetObject("commands_25_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_26_0 {
            get {
                object obj = ResourceManager.GetObject("commands_26_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_26_1 {
            get {
                object obj = ResourceManager.GetObject("commands_26_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_26_3 {
            get {
                object obj = ResourceManager.GetObject("commands_26_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_26_4 {
            get {
                object obj = ResourceManager.GetObject("commands_26_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_27_0 {
            get {
                object obj = ResourceManager.GetObject("commands_27_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_27_1 {
            get {
                object obj = ResourceManager.GetObject("commands_27_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_27_3 {
            get {
                object obj = ResourceManager.GetObject("commands_27_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_27_4 {
            get {
                object obj = ResourceManager.GetObject("commands_27_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_28_0 {
            get {
                object obj = ResourceManager.GetObject("commands_28_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_28_1 {
            get {
                object obj = ResourceManager.GetObject("commands_28_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_28_3 {
            get {
                object obj = ResourceManager.GetObject("commands_28_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_28_4 {
            get {
                object obj = ResourceManager.GetObject("commands_28_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_29_0 {
            get {
                object obj = ResourceManager.GetObject("commands_29_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_29_1 {
            get {
                object obj = ResourceManager.GetObject("commands_29_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_29_3 {
            get {
                object obj = ResourceManager.GetObject("commands_29_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_29_4 {
            get {
                object obj = ResourceManager.GetObject("commands_29_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_3_0 {
            get {
                object obj = ResourceManager.GetObject("commands_3_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_3_1 {
            get {
                object obj = ResourceManager.GetObject("commands_3_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_3_3 {
            get {
                object obj = ResourceManager.GetObject("commands_3_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_3_4 {
            get {
                object obj = ResourceManager.GetObject("commands_3_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_30_0 {
            get {
                object obj = ResourceManager.GetObject("commands_30_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_30_1 {
            get {
                object obj = ResourceManager.GetObject("commands_30_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_30_3 {
            get {
                object obj = ResourceManager.GetObject("commands_30_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_30_4 {
            get {
                object obj = ResourceManager.GetObject("commands_30_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_31_0 {
            get {
                object obj = ResourceManager.GetObject("commands_31_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_31_1 {
            get {
                object obj = ResourceManager.GetObject("commands_31_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_31_3 {
            get {
                object obj = ResourceManager.GetObject("commands_31_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_31_4 {
            get {
                object obj = ResourceManager.GetObject("commands_31_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_33_0 {
            get {
                object obj = ResourceManager.GetObject("commands_33_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_33_1 {
            get {
                object obj = ResourceManager.GetObject("commands_33_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_33_3 {
            get {
                object obj = ResourceManager.GetObject("commands_33_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_33_4 {
            get {
                object obj = ResourceManager.GetObject("commands_33_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_34_0 {
            get {
                object obj = ResourceManager.GetObject("commands_34_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_34_1 {
            get {
                object obj = ResourceManager.GetObject("commands_34_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_34_3 {
            get {
                object obj = ResourceManager.GetObject("commands_34_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_34_4 {
            get {
                object obj = ResourceManager.GetObject("commands_34_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_35_0 {
            get {
                object obj = ResourceManager.GetObject("commands_35_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_35_1 {
            get {
                object obj = ResourceManager.GetObject("commands_35_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_35_3 {
            get {
                object obj = ResourceManager.GetObject("commands_35_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_35_4 {
            get {
                object obj = ResourceManager.GetObject("commands_35_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_36_0 {
            get {
                object obj = ResourceManager.GetObject("commands_36_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_36_1 {
            get {
                object obj = ResourceManager.GetObject("commands_36_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_36_3 {
            get {
                object obj = ResourceManager.GetObject("commands_36_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_36_4 {
            get {
                object obj = ResourceManager.GetObject("commands_36_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_37_0 {
            get {
                object obj = ResourceManager.GetObject("commands_37_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_37_1 {
            get {
                object obj = ResourceManager.GetObject("commands_37_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_37_3 {
            get {
                object obj = ResourceManager.GetObject("commands_37_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_37_4 {
            get {
                object obj = ResourceManager.GetObject("commands_37_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_38_0 {
            get {
                object obj = ResourceManager.GetObject("commands_38_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_38_1 {
            get {
                object obj = ResourceManager.GetObject("commands_38_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_38_3 {
            get {
                object obj = ResourceManager.GetObject("commands_38_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_38_4 {
            get {
                object obj = ResourceManager.GetObject("commands_38_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_39_0 {
            get {
                object obj = ResourceManager.GetObject("commands_39_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_39_1 {
            get {
                object obj = ResourceManager.GetObject("commands_39_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_39_3 {
            get {
                object obj = ResourceManager.GetObject("commands_39_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_39_4 {
            get {
                object obj = ResourceManager.GetObject("commands_39_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_4_0 {
            get {
                object obj = ResourceManager.GetObject("commands_4_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_4_1 {
            get {
                object obj = ResourceManager.GetObject("commands_4_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_4_3 {
            get {
                object obj = ResourceManager.GetObject("commands_4_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_4_4 {
            get {
                object obj = ResourceManager.GetObject("commands_4_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_40_0 {
            get {
                object obj = ResourceManager.GetObject("commands_40_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_40_1 {
            get {
                object obj = ResourceManager.GetObject("commands_40_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_40_3 {
            get {
                object obj = ResourceManager.GetObject("commands_40_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_40_4 {
            get {
                object obj = ResourceManager.GetObject("commands_40_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_41_0 {
            get {
                object obj = ResourceManager.GetObject("commands_41_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_41_1 {
            get {
                object obj = ResourceManager.GetObject("commands_41_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_41_3 {
            get {
                object obj = ResourceManager.GetObject("commands_41_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_41_4 {
            get {
                object obj = ResourceManager.GetObject("commands_41_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_42_0 {
            get {
                object obj = ResourceManager.GetObject("commands_42_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_42_1 {
            get {
                object obj = ResourceManager.GetObject("commands_42_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_42_3 {
            get {
                object obj = ResourceManager.GetObject("commands_42_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_42_4 {
            get {
                object obj = ResourceManager.GetObject("commands_42_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_43_0 {
            get {
                object obj = ResourceManager.GetObject("commands_43_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_43_1 {
            get {
                object obj = ResourceManager.GetObject("commands_43_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_43_3 {
            get {
                object obj = ResourceManager.GetObject("commands_43_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_43_4 {
            get {
                object obj = ResourceManager.GetObject("commands_43_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_44_0 {
            get {
                object obj = ResourceManager.GetObject("commands_44_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_44_1 {
            get {
                object obj = ResourceManager.GetObject("commands_44_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_44_3 {
            get {
                object obj = ResourceManager.GetObject("commands_44_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_44_4 {
            get {
                object obj = ResourceManager.GetObject("commands_44_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_45_0 {
            get {
                object obj = ResourceManager.GetObject("commands_45_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_45_1 {
            get {
                object obj = ResourceManager.GetObject("commands_45_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_45_3 {
            get {
                object obj = ResourceManager.GetObject("commands_45_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_45_4 {
            get {
                object obj = ResourceManager.GetObject("commands_45_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_46_0 {
            get {
                object obj = ResourceManager.GetObject("commands_46_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_46_1 {
            get {
                object obj = ResourceManager.GetObject("commands_46_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_46_3 {
            get {
                object obj = ResourceManager.GetObject("commands_46_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_46_4 {
            get {
                object obj = ResourceManager.GetObject("commands_46_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_47_0 {
            get {
                object obj = ResourceManager.GetObject("commands_47_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_47_1 {
            get {
                object obj = ResourceManager.GetObject("commands_47_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_47_3 {
            get {
                object obj = ResourceManager.GetObject("commands_47_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_47_4 {
            get {
                object obj = ResourceManager.GetObject("commands_47_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_48_0 {
            get {
                object obj = ResourceManager.GetObject("commands_48_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_48_1 {
            get {
                object obj = ResourceManager.GetObject("commands_48_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_48_3 {
            get {
                object obj = ResourceManager.GetObject("commands_48_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_48_4 {
            get {
                object obj = ResourceManager.GetObject("commands_48_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_49_0 {
            get {
                object obj = ResourceManager.GetObject("commands_49_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_49_1 {
            get {
                object obj = ResourceManager.GetObject("commands_49_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_49_3 {
            get {
                object obj = ResourceManager.GetObject("commands_49_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_49_4 {
            get {
                object obj = ResourceManager.GetObject("commands_49_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_5_0 {
            get {
                object obj = ResourceManager.GetObject("commands_5_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_5_1 {
            get {
                object obj = ResourceManager.GetObject("commands_5_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] commands_5_3 {
            get {
                object obj = ResourceManager.GetObject("commands_5_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
