namespace commComponents.Resources {
    using System;
    
    
    /// <summary>
    ///   Een sterk getypeerde resourceklasse voor het opzoeken van gelokaliseerde tekenreeksen, enz.
    /// </summary>
    // Deze klasse is automatisch gegenereerd door de StronglyTypedResourceBuilder.
    // class via een tool zoals ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, bewerkt u het .ResX-bestand en voert u ResGen opnieuw uit
    // met de optie /str, of u kunt het VS-project opnieuw bouwen.
    internal partial class IconSet {
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_49_4 {
            get {
                object obj = ResourceManager.GetObject("metering_49_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_5_0 {
            get {
                object obj = ResourceManager.GetObject("metering_5_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_5_1 {
            get {
                object obj = ResourceManager.GetObject("metering_5_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_5_3 {
            get {
                object obj = ResourceManager.GetObject("metering_5_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_5_4 {
            get {
                object obj = ResourceManager.GetObject("metering_5_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_50_0 {
            get {
                object obj = ResourceManager.GetObject("metering_50_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_50_1 {
            get {
                object obj = ResourceManager.GetObject("metering_50_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_50_3 {
            get {
                object obj = ResourceManager.GetObject("metering_50_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_50_4 {
            get {
                object obj = ResourceManager.GetObject("metering_50_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_51_0 {
            get {
                object obj = ResourceManager.GetObject("metering_51_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_51_1 {
            get {
                object obj = ResourceManager.GetObject("metering_51_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_51_3 {
            get {
                object obj = ResourceManager.GetObject("metering_51_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_51_4 {
            get {
                object obj = ResourceManager.GetObject("metering_51_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_52_0 {
            get {
                object obj = ResourceManager.GetObject("metering_52_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_52_1 {
            get {
                object obj = ResourceManager.GetObject("metering_52_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_52_3 {
            get {
                object obj = ResourceManager.GetObject("metering_52_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_52_4 {
            get {
                object obj = ResourceManager.GetObject("metering_52_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_53_0 {
            get {
                object obj = ResourceManager.GetObject("metering_53_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_53_1 {
            get {
                object obj = ResourceManager.GetObject("metering_53_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_53_3 {
            get {
                object obj = ResourceManager.GetObject("metering_53_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_53_4 {
            get {
                object obj = ResourceManager.GetObject("metering_53_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_54_0 {
            get {
                object obj = ResourceManager.GetObject("metering_54_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_54_1 {
            get {
                object obj = ResourceManager.GetObject("metering_54_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_54_3 {
            get {
                object obj = ResourceManager.GetObject("metering_54_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_54_4 {
            get {
                object obj = ResourceManager.GetObject("metering_54_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_55_0 {
            get {
                object obj = ResourceManager.GetObject("metering_55_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_55_1 {
            get {
                object obj = ResourceManager.GetObject("metering_55_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_55_3 {
            get {
                object obj = ResourceManager.GetObject("metering_55_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_55_4 {
            get {
                object obj = ResourceManager.GetObject("metering_55_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_56_0 {
            get {
                object obj = ResourceManager.GetObject("metering_56_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_56_1 {
            get {
                object obj = ResourceManager.GetObject("metering_56_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_56_3 {
            get {
                object obj = ResourceManager.GetObject("metering_56_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_56_4 {
            get {
                object obj = ResourceManager.GetObject("metering_56_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_57_0 {
            get {
                object obj = ResourceManager.GetObject("metering_57_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_57_1 {
            get {
                object obj = ResourceManager.GetObject("metering_57_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_57_3 {
            get {
                object obj = ResourceManager.GetObject("metering_57_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_57_4 {
            get {
                object obj = ResourceManager.GetObject("metering_57_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_58_0 {
            get {
                object obj = ResourceManager.GetObject("metering_58_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_58_1 {
            get {
                object obj = ResourceManager.GetObject("metering_58_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_58_3 {
            get {
                object obj = ResourceManager.GetObject("metering_58_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_58_4 {
            get {
                object obj = ResourceManager.GetObject("metering_58_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_59_0 {
            get {
                object obj = ResourceManager.GetObject("metering_59_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_59_1 {
            get {
                object obj = ResourceManager.GetObject("metering_59_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_59_3 {
            get {
                object obj = ResourceManager.GetObject("metering_59_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_59_4 {
            get {
                object obj = ResourceManager.GetObject("metering_59_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_6_0 {
            get {
                object obj = ResourceManager.GetObject("metering_6_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_6_1 {
            get {
                object obj = ResourceManager.GetObject("metering_6_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_6_3 {
            get {
                object obj = ResourceManager.GetObject("metering_6_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_6_4 {
            get {
                object obj = ResourceManager.GetObject("metering_6_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_60_0 {
            get {
                object obj = ResourceManager.GetObject("metering_60_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_60_1 {
            get {
                object obj = ResourceManager.GetObject("metering_60_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_60_3 {
            get {
                object obj = ResourceManager.GetObject("metering_60_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_60_4 {
            get {
                object obj = ResourceManager.GetObject("metering_60_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_61_0 {
            get {
                object obj = ResourceManager.GetObject("metering_61_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_61_1 {
            get {
                object obj = ResourceManager.GetObject("metering_61_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_61_3 {
            get {
                object obj = ResourceManager.GetObject("metering_61_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_61_4 {
            get {
                object obj = ResourceManager.GetObject("metering_61_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_62_0 {
            get {
                object obj = ResourceManager.GetObject("metering_62_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_62_1 {
            get {
                object obj = ResourceManager.GetObject("metering_62_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_62_3 {
            get {
                object obj = ResourceManager.GetObject("metering_62_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_62_4 {
            get {
                object obj = ResourceManager.GetObject("metering_62_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_63_0 {
            get {
                object obj = ResourceManager.GetObject("metering_63_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_63_1 {
            get {
                object obj = ResourceManager.GetObject("metering_63_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_63_3 {
            get {
                object obj = ResourceManager.GetObject("metering_63_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_63_4 {
            get {
                object obj = ResourceManager.GetObject("metering_63_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_64_0 {
            get {
                object obj = ResourceManager.GetObject("metering_64_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_64_1 {
            get {
                object obj = ResourceManager.GetObject("metering_64_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_64_3 {
            get {
                object obj = ResourceManager.GetObject("metering_64_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_64_4 {
            get {
                object obj = ResourceManager.GetObject("metering_64_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_65_0 {
            get {
                object obj = ResourceManager.GetObject("metering_65_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_65_1 {
            get {
                object obj = ResourceManager.GetObject("metering_65_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_65_3 {
            get {
                object obj = ResourceManager.GetObject("metering_65_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_65_4 {
            get {
                object obj = ResourceManager.GetObject("metering_65_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_66_0 {
            get {
                object obj = ResourceManager.GetObject("metering_66_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_66_1 {
            get {
                object obj = ResourceManager.GetObject("metering_66_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_66_3 {
            get {
                object obj = ResourceManager.GetObject("metering_66_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_66_4 {
            get {
                object obj = ResourceManager.GetObject("metering_66_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_67_0 {
            get {
                object obj = ResourceManager.GetObject("metering_67_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_67_1 {
            get {
                object obj = ResourceManager.GetObject("metering_67_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_67_3 {
            get {
                object obj = ResourceManager.GetObject("metering_67_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_67_4 {
            get {
                object obj = ResourceManager.GetObject("metering_67_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_68_0 {
            get {
                object obj = ResourceManager.GetObject("metering_68_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_68_1 {
            get {
                object obj = ResourceManager.GetObject("metering_68_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_68_3 {
            get {
                object obj = ResourceManager.GetObject("metering_68_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_68_4 {
            get {
                object obj = ResourceManager.GetObject("metering_68_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_69_0 {
            get {
                object obj = ResourceManager.GetObject("metering_69_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_69_1 {
            get {
                object obj = ResourceManager.GetObject("metering_69_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_69_3 {
            get {
                object obj = ResourceManager.GetObject("metering_69_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_69_4 {
            get {
                object obj = ResourceManager.GetObject("metering_69_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_7_0 {
            get {
                object obj = ResourceManager.GetObject("metering_7_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_7_1 {
            get {
                object obj = ResourceManager.GetObject("metering_7_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_7_3 {
            get {
                object obj = ResourceManager.GetObject("metering_7_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_7_4 {
            get {
                object obj = ResourceManager.GetObject("metering_7_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_70_0 {
            get {
                object obj = ResourceManager.GetObject("metering_70_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_70_1 {
            get {
                object obj = ResourceManager.GetObject("metering_70_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_70_3 {
            get {
                object obj = ResourceManager.GetObject("metering_70_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_70_4 {
            get {
                object obj = ResourceManager.GetObject("metering_70_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_71_0 {
            get {
                object obj = ResourceManager.GetObject("metering_71_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_71_1 {
            get {
                object obj = ResourceManager.GetObject("metering_71_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_71_3 {
            get {
                object obj = ResourceManager.GetObject("metering_71_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_71_4 {
            get {
                object obj = ResourceManager.GetObject("metering_71_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_72_0 {
            get {
                object obj = ResourceManager.GetObject("metering_72_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_72_1 {
            get {
                object obj = ResourceManager.GetObject("metering_72_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_72_3 {
            get {
                object obj = ResourceManager.GetObject("metering_72_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_72_4 {
            get {
                object obj = ResourceManager.GetObject("metering_72_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_73_0 {
            get {
                object obj = ResourceManager.GetObject("metering_73_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_73_1 {
            get {
                object obj = ResourceManager.GetObject("metering_73_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_73_3 {
            get {
                object obj = ResourceManager.GetObject("metering_73_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_73_4 {
            get {
                object obj = ResourceManager.GetObject("metering_73_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_74_0 {
            get {
                object obj = ResourceManager.GetObject("metering_74_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_74_1 {
            get {
                object obj = ResourceManager.GetObject("metering_74_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_74_3 {
            get {
                object obj = ResourceManager.GetObject("metering_74_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_74_4 {
            get {
                object obj = ResourceManager.GetObject("metering_74_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_75_0 {
            get {
                object obj = ResourceManager.GetObject("metering_75_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_75_1 {
            get {
                object obj = ResourceManager.GetObject("metering_75_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_75_3 {
            get {
                object obj = ResourceManager.GetObject("metering_75_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_75_4 {
            get {
                object obj = ResourceManager.GetObject("metering_75_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_76_0 {
            get {
                object obj = ResourceManager.GetObject("metering_76_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_76_1 {
            get {
                object obj = ResourceManager.GetObject("metering_76_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_76_3 {
            get {
                object obj = ResourceManager.GetObject("metering_76_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_76_4 {
            get {
                object obj = ResourceManager.GetObject("metering_76_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_77_0 {
            get {
                object obj = ResourceManager.GetObject("metering_77_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_77_1 {
            get {
                object obj = ResourceManager.GetObject("metering_77_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_77_3 {
            get {
                object obj = ResourceManager.GetObject("metering_77_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_77_4 {
            get {
                object obj = ResourceManager.GetObject("metering_77_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_78_0 {
            get {
                object obj = ResourceManager.GetObject("metering_78_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_78_1 {
            get {
                object obj = ResourceManager.GetObject("metering_78_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_78_3 {
            get {
                object obj = ResourceManager.GetObject("metering_78_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_78_4 {
            get {
                object obj = ResourceManager.GetObject("metering_78_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_79_0 {
            get {
                object obj = ResourceManager.GetObject("metering_79_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_79_1 {
            get {
                object obj = ResourceManager.GetObject("metering_79_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_79_3 {
            get {
                object obj = ResourceManager.GetObject("metering_79_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_79_4 {
            get {
                object obj = ResourceManager.GetObject("metering_79_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_8_0 {
            get {
                object obj = ResourceManager.GetObject("metering_8_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_8_1 {
            get {
                object obj = ResourceManager.GetObject("metering_8_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_8_3 {
            get {
                object obj = ResourceManager.GetObject("metering_8_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_8_4 {
            get {
                object obj = ResourceManager.GetObject("metering_8_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_80_0 {
            get {
                object obj = ResourceManager.GetObject("metering_80_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_80_1 {
            get {
                object obj = ResourceManager.GetObject("metering_80_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_80_3 {
            get {
                object obj = ResourceManager.GetObject("metering_80_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_80_4 {
            get {
                object obj = ResourceManager.GetObject("metering_80_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_81_0 {
            get {
                object obj = ResourceManager.GetObject("metering_81_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_81_1 {
            get {
                object obj = ResourceManager.GetObject("metering_81_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_81_3 {
            get {
                object obj = ResourceManager.GetObject("metering_81_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_81_4 {
            get {
                object obj = ResourceManager.GetObject("metering_81_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_82_0 {
            get {
                object obj = ResourceManager.GetObject("metering_82_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_82_1 {
            get {
                object obj = ResourceManager.GetObject("metering_82_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_82_3 {
            get {
                object obj = ResourceManager.GetObject("metering_82_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_82_4 {
            get {
                object obj = ResourceManager.GetObject("metering_82_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_84_0 {
            get {
                object obj = ResourceManager.GetObject("metering_84_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_84_1 {
            get {
                object obj = ResourceManager.GetObject("metering_84_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_84_3 {
            get {
                object obj = ResourceManager.GetObject("metering_84_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_84_4 {
            get {
                object obj = ResourceManager.GetObject("metering_84_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_85_0 {
            get {
                object obj = ResourceManager.GetObject("metering_85_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_85_1 {
            get {
                object obj = ResourceManager.GetObject("metering_85_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_85_3 {
            get {
                object obj = ResourceManager.GetObject("metering_85_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_85_4 {
            get {
                object obj = ResourceManager.GetObject("metering_85_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_86_0 {
            get {
                object obj = ResourceManager.GetObject("metering_86_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_86_1 {
            get {
                object obj = ResourceManager.GetObject("metering_86_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_86_3 {
            get {
                object obj = ResourceManager.GetObject("metering_86_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_86_4 {
            get {
                object obj = ResourceManager.GetObject("metering_86_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_87_0 {
            get {
                object obj = ResourceManager.GetObject("metering_87_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_87_1 {
            get {
                object obj = ResourceManager.GetObject("metering_87_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_87_3 {
            get {
                object obj = ResourceManager.GetObject("metering_87_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_87_4 {
            get {
                object obj = ResourceManager.GetObject("metering_87_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_88_0 {
            get {
                object obj = ResourceManager.GetObject("metering_88_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_88_1 {
            get {
                object obj = ResourceManager.GetObject("metering_88_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_88_3 {
            get {
                object obj = ResourceManager.GetObject("metering_88_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_88_4 {
            get {
                object obj = ResourceManager.GetObject("metering_88_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_89_0 {
            get {
                object obj = ResourceManager.GetObject("metering_89_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_89_1 {
            get {
                object obj = ResourceManager.GetObject("metering_89_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_89_3 {
            get {
                object obj = ResourceManager.GetObject("metering_89_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_89_4 {
            get {
                object obj = ResourceManager.GetObject("metering_89_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_9_0 {
            get {
                object obj = ResourceManager.GetObject("metering_9_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_9_1 {
            get {
                object obj = ResourceManager.GetObject("metering_9_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_9_3 {
            get {
                object obj = ResourceManager.GetObject("metering_9_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] metering_9_4 {
            get {
                object obj = ResourceManager.GetObject("metering_9_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_0_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_0_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_0_1 {
            get {
                object obj = ResourceManager.GetObject("rgb_0_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_bulb_2_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_bulb_2_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_bulb_2_1 {
            get {
                object obj = ResourceManager.GetObject("rgb_bulb_2_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_bulb_colored_1_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_bulb_colored_1_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_bulb_RGB_3_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_bulb_RGB_3_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_bulb_RGB_3_1 {
            get {
                object obj = ResourceManager.GetObject("rgb_bulb_RGB_3_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_color_wheel_6_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_color_wheel_6_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_color_wheel_6_1 {
            get {
                object obj = ResourceManager.GetObject("rgb_color_wheel_6_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_color_wheel2_7_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_color_wheel2_7_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_color_wheel3_8_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_color_wheel3_8_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_palette_4_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_palette_4_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_palette_4_1 {
            get {
                object obj = ResourceManager.GetObject("rgb_palette_4_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] rgb_palette_colored_5_0 {
            get {
                object obj = ResourceManager.GetObject("rgb_palette_colored_5_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_0_0 {
            get {
                object obj = ResourceManager.GetObject("scenes_0_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_0_1 {
            get {
                object obj = ResourceManager.GetObject("scenes_0_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_0_3 {
            get {
                object obj = ResourceManager.GetObject("scenes_0_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_0_4 {
            get {
                object obj = ResourceManager.GetObject("scenes_0_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_1_0 {
            get {
                object obj = ResourceManager.GetObject("scenes_1_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_1_1 {
            get {
                object obj = ResourceManager.GetObject("scenes_1_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_1_3 {
            get {
                object obj = ResourceManager.GetObject("scenes_1_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_1_4 {
            get {
                object obj = ResourceManager.GetObject("scenes_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_10_0 {
            get {
                object obj = ResourceManager.GetObject("scenes_10_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_10_1 {
            get {
                object obj = ResourceManager.GetObject("scenes_10_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_10_3 {
            get {
                object obj = ResourceManager.GetObject("scenes_10_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_10_4 {
            get {
                object obj = ResourceManager.GetObject("scenes_10_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_11_0 {
            get {
                object obj = ResourceManager.GetObject("scenes_11_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_11_1 {
            get {
                object obj = ResourceManager.GetObject("scenes_11_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_11_3 {
            get {
                object obj = ResourceManager.GetObject("scenes_11_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_11_4 {
            get {
                object obj = ResourceManager.GetObject("scenes_11_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_12_0 {
            get {
                object obj = ResourceManager.GetObject("scenes_12_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_12_1 {
            get {
                object obj = ResourceManager.GetObject("scenes_12_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_12_3 {
            get {
                object obj = ResourceManager.GetObject("scenes_12_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_12_4 {
            get {
                object obj = ResourceManager.GetObject("scenes_12_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde resource van type Byte[].
        /// </summary>
        internal static byte[] scenes_13_0 {
            get {
                object obj = ResourceManager.GetObject("scenes_13_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
