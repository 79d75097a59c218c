namespace commComponents.Resources {
    internal partial class IconSet {
        
        internal static byte[] switch_57_1 {
            get {
                object obj = ResourceManager.GetObject("switch_57_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_58_0 {
            get {
                object obj = ResourceManager.GetObject("switch_58_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_58_1 {
            get {
                object obj = ResourceManager.GetObject("switch_58_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_59_0 {
            get {
                object obj = ResourceManager.GetObject("switch_59_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_59_1 {
            get {
                object obj = ResourceManager.GetObject("switch_59_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_6_0 {
            get {
                object obj = ResourceManager.GetObject("switch_6_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_6_1 {
            get {
                object obj = ResourceManager.GetObject("switch_6_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_60_0 {
            get {
                object obj = ResourceManager.GetObject("switch_60_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_60_1 {
            get {
                object obj = ResourceManager.GetObject("switch_60_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_61_0 {
            get {
                object obj = ResourceManager.GetObject("switch_61_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_61_1 {
            get {
                object obj = ResourceManager.GetObject("switch_61_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_62_0 {
            get {
                object obj = ResourceManager.GetObject("switch_62_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_62_1 {
            get {
                object obj = ResourceManager.GetObject("switch_62_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_63_0 {
            get {
                object obj = ResourceManager.GetObject("switch_63_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_63_1 {
            get {
                object obj = ResourceManager.GetObject("switch_63_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_64_0 {
            get {
                object obj = ResourceManager.GetObject("switch_64_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_64_1 {
            get {
                object obj = ResourceManager.GetObject("switch_64_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_65_0 {
            get {
                object obj = ResourceManager.GetObject("switch_65_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_65_1 {
            get {
                object obj = ResourceManager.GetObject("switch_65_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_66_0 {
            get {
                object obj = ResourceManager.GetObject("switch_66_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_66_1 {
            get {
                object obj = ResourceManager.GetObject("switch_66_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_67_0 {
            get {
                object obj = ResourceManager.GetObject("switch_67_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_67_1 {
            get {
                object obj = ResourceManager.GetObject("switch_67_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_68_0 {
            get {
                object obj = ResourceManager.GetObject("switch_68_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_68_1 {
            get {
                object obj = ResourceManager.GetObject("switch_68_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_69_0 {
            get {
                object obj = ResourceManager.GetObject("switch_69_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_69_1 {
            get {
                object obj = ResourceManager.GetObject("switch_69_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_7_0 {
            get {
                object obj = ResourceManager.GetObject("switch_7_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_7_1 {
            get {
                object obj = ResourceManager.GetObject("switch_7_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_70_0 {
            get {
                object obj = ResourceManager.GetObject("switch_70_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_70_1 {
            get {
                object obj = ResourceManager.GetObject("switch_70_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_71_0 {
            get {
                object obj = ResourceManager.GetObject("switch_71_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_71_1 {
            get {
                object obj = ResourceManager.GetObject("switch_71_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_72_0 {
            get {
                object obj = ResourceManager.GetObject("switch_72_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_72_1 {
            get {
                object obj = ResourceManager.GetObject("switch_72_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_73_0 {
            get {
                object obj = ResourceManager.GetObject("switch_73_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_73_1 {
            get {
                object obj = ResourceManager.GetObject("switch_73_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_74_0 {
            get {
                object obj = ResourceManager.GetObject("switch_74_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_74_1 {
            get {
                object obj = ResourceManager.GetObject("switch_74_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_75_0 {
            get {
                object obj = ResourceManager.GetObject("switch_75_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_75_1 {
            get {
                object obj = ResourceManager.GetObject("switch_75_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_76_0 {
            get {
                object obj = ResourceManager.GetObject("switch_76_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_76_1 {
            get {
                object obj = ResourceManager.GetObject("switch_76_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_77_0 {
            get {
                object obj = ResourceManager.GetObject("switch_77_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_77_1 {
            get {
                object obj = ResourceManager.GetObject("switch_77_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_78_0 {
            get {
                object obj = ResourceManager.GetObject("switch_78_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_78_1 {
            get {
                object obj = ResourceManager.GetObject("switch_78_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_79_0 {
            get {
                object obj = ResourceManager.GetObject("switch_79_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_79_1 {
            get {
                object obj = ResourceManager.GetObject("switch_79_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_8_0 {
            get {
                object obj = ResourceManager.GetObject("switch_8_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_8_1 {
            get {
                object obj = ResourceManager.GetObject("switch_8_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_80_0 {
            get {
                object obj = ResourceManager.GetObject("switch_80_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_80_1 {
            get {
                object obj = ResourceManager.GetObject("switch_80_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_81_0 {
            get {
                object obj = ResourceManager.GetObject("switch_81_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_81_1 {
            get {
                object obj = ResourceManager.GetObject("switch_81_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_82_0 {
            get {
                object obj = ResourceManager.GetObject("switch_82_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_82_1 {
            get {
                object obj = ResourceManager.GetObject("switch_82_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_83_0 {
            get {
                object obj = ResourceManager.GetObject("switch_83_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_83_1 {
            get {
                object obj = ResourceManager.GetObject("switch_83_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_84_0 {
            get {
                object obj = ResourceManager.GetObject("switch_84_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_84_1 {
            get {
                object obj = ResourceManager.GetObject("switch_84_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_85_0 {
            get {
                object obj = ResourceManager.GetObject("switch_85_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_85_1 {
            get {
                object obj = ResourceManager.GetObject("switch_85_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_86_0 {
            get {
                object obj = ResourceManager.GetObject("switch_86_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_86_1 {
            get {
                object obj = ResourceManager.GetObject("switch_86_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_87_0 {
            get {
                object obj = ResourceManager.GetObject("switch_87_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_87_1 {
            get {
                object obj = ResourceManager.GetObject("switch_87_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_88_0 {
            get {
                object obj = ResourceManager.GetObject("switch_88_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_88_1 {
            get {
                object obj = ResourceManager.GetObject("switch_88_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_89_0 {
            get {
                object obj = ResourceManager.GetObject("switch_89_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_89_1 {
            get {
                object obj = ResourceManager.GetObject("switch_89_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_90_0 {
            get {
                object obj = ResourceManager.GetObject("switch_90_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_90_1 {
            get {
                object obj = ResourceManager.GetObject("switch_90_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_91_0 {
            get {
                object obj = ResourceManager.GetObject("switch_91_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_91_1 {
            get {
                object obj = ResourceManager.GetObject("switch_91_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_92_0 {
            get {
                object obj = ResourceManager.GetObject("switch_92_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_92_1 {
            get {
                object obj = ResourceManager.GetObject("switch_92_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_93_0 {
            get {
                object obj = ResourceManager.GetObject("switch_93_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_93_1 {
            get {
                object obj = ResourceManager.GetObject("switch_93_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_94_0 {
            get {
                object obj = ResourceManager.GetObject("switch_94_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_94_1 {
            get {
                object obj = ResourceManager.GetObject("switch_94_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_95_0 {
            get {
                object obj = ResourceManager.GetObject("switch_95_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_95_1 {
            get {
                object obj = ResourceManager.GetObject("switch_95_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
