#pragma warning disable 1591

namespace commComponents.Resources {
    
    
    internal partial class IconSet {
        
        internal static byte[] security_motion_detector_52_3 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_52_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_52_4 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_52_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_53_0 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_53_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_53_1 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_53_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_53_3 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_53_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_53_4 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_53_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_54_0 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_54_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_54_1 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_54_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_54_3 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_54_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_54_4 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_54_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_55_0 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_55_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_55_1 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_55_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_55_3 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_55_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_motion_detector_55_4 {
            get {
                object obj = ResourceManager.GetObject("security_motion_detector_55_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_32_0 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_32_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_32_1 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_32_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_32_3 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_32_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_32_4 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_32_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_33_0 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_33_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_33_1 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_33_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_33_3 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_33_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_outdoor_camera_33_4 {
            get {
                object obj = ResourceManager.GetObject("security_outdoor_camera_33_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_68_0 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_68_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_68_1 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_68_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_68_3 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_68_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_68_4 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_68_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_69_0 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_69_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_69_1 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_69_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_69_3 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_69_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_person_detector_69_4 {
            get {
                object obj = ResourceManager.GetObject("security_person_detector_69_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_6_0 {
            get {
                object obj = ResourceManager.GetObject("security_siren_6_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_6_1 {
            get {
                object obj = ResourceManager.GetObject("security_siren_6_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_6_3 {
            get {
                object obj = ResourceManager.GetObject("security_siren_6_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_6_4 {
            get {
                object obj = ResourceManager.GetObject("security_siren_6_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_7_0 {
            get {
                object obj = ResourceManager.GetObject("security_siren_7_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_7_1 {
            get {
                object obj = ResourceManager.GetObject("security_siren_7_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_7_3 {
            get {
                object obj = ResourceManager.GetObject("security_siren_7_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_7_4 {
            get {
                object obj = ResourceManager.GetObject("security_siren_7_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_8_0 {
            get {
                object obj = ResourceManager.GetObject("security_siren_8_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_8_1 {
            get {
                object obj = ResourceManager.GetObject("security_siren_8_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_8_3 {
            get {
                object obj = ResourceManager.GetObject("security_siren_8_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_8_4 {
            get {
                object obj = ResourceManager.GetObject("security_siren_8_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_9_0 {
            get {
                object obj = ResourceManager.GetObject("security_siren_9_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_9_1 {
            get {
                object obj = ResourceManager.GetObject("security_siren_9_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_9_3 {
            get {
                object obj = ResourceManager.GetObject("security_siren_9_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_siren_9_4 {
            get {
                object obj = ResourceManager.GetObject("security_siren_9_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_64_0 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_64_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_64_1 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_64_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_64_3 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_64_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_64_4 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_64_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_65_0 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_65_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_65_1 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_65_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_65_3 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_65_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_smoke_detector_65_4 {
            get {
                object obj = ResourceManager.GetObject("security_smoke_detector_65_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_36_0 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_36_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_36_1 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_36_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_36_3 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_36_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_36_4 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_36_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_37_0 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_37_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_37_1 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_37_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_37_3 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_37_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_wallmount_camera_37_4 {
            get {
                object obj = ResourceManager.GetObject("security_wallmount_camera_37_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_44_0 {
            get {
                object obj = ResourceManager.GetObject("security_window_44_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_44_1 {
            get {
                object obj = ResourceManager.GetObject("security_window_44_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_44_3 {
            get {
                object obj = ResourceManager.GetObject("security_window_44_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_44_4 {
            get {
                object obj = ResourceManager.GetObject("security_window_44_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_45_0 {
            get {
                object obj = ResourceManager.GetObject("security_window_45_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_45_1 {
            get {
                object obj = ResourceManager.GetObject("security_window_45_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_45_3 {
            get {
                object obj = ResourceManager.GetObject("security_window_45_3", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] security_window_45_4 {
            get {
                object obj = ResourceManager.GetObject("security_window_45_4", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_0_0 {
            get {
                object obj = ResourceManager.GetObject("switch_0_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_0_1 {
            get {
                object obj = ResourceManager.GetObject("switch_0_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_1_0 {
            get {
                object obj = ResourceManager.GetObject("switch_1_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_1_1 {
            get {
                object obj = ResourceManager.GetObject("switch_1_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_2_0 {
            get {
                object obj = ResourceManager.GetObject("switch_2_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_2_1 {
            get {
                object obj = ResourceManager.GetObject("switch_2_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_20_0 {
            get {
                object obj = ResourceManager.GetObject("switch_20_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_20_1 {
            get {
                object obj = ResourceManager.GetObject("switch_20_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_200_0 {
            get {
                object obj = ResourceManager.GetObject("switch_200_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_200_1 {
            get {
                object obj = ResourceManager.GetObject("switch_200_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_200_2 {
            get {
                object obj = ResourceManager.GetObject("switch_200_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_201_0 {
            get {
                object obj = ResourceManager.GetObject("switch_201_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_201_1 {
            get {
                object obj = ResourceManager.GetObject("switch_201_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_201_2 {
            get {
                object obj = ResourceManager.GetObject("switch_201_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_202_0 {
            get {
                object obj = ResourceManager.GetObject("switch_202_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_202_1 {
            get {
                object obj = ResourceManager.GetObject("switch_202_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_202_2 {
            get {
                object obj = ResourceManager.GetObject("switch_202_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_203_0 {
            get {
                object obj = ResourceManager.GetObject("switch_203_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_203_1 {
            get {
                object obj = ResourceManager.GetObject("switch_203_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_203_2 {
            get {
                object obj = ResourceManager.GetObject("switch_203_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_204_0 {
            get {
                object obj = ResourceManager.GetObject("switch_204_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_204_1 {
            get {
                object obj = ResourceManager.GetObject("switch_204_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_204_2 {
            get {
                object obj = ResourceManager.GetObject("switch_204_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_205_0 {
            get {
                object obj = ResourceManager.GetObject("switch_205_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_205_1 {
            get {
                object obj = ResourceManager.GetObject("switch_205_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_205_2 {
            get {
                object obj = ResourceManager.GetObject("switch_205_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_206_0 {
            get {
                object obj = ResourceManager.GetObject("switch_206_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_206_1 {
            get {
                object obj = ResourceManager.GetObject("switch_206_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_206_2 {
            get {
                object obj = ResourceManager.GetObject("switch_206_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_207_0 {
            get {
                object obj = ResourceManager.GetObject("switch_207_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_207_1 {
            get {
                object obj = ResourceManager.GetObject("switch_207_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_207_2 {
            get {
                object obj = ResourceManager.GetObject("switch_207_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_208_0 {
            get {
                object obj = ResourceManager.GetObject("switch_208_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_208_1 {
            get {
                object obj = ResourceManager.GetObject("switch_208_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_208_2 {
            get {
                object obj = ResourceManager.GetObject("switch_208_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_209_0 {
            get {
                object obj = ResourceManager.GetObject("switch_209_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_209_1 {
            get {
                object obj = ResourceManager.GetObject("switch_209_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_209_2 {
            get {
                object obj = ResourceManager.GetObject("switch_209_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_21_0 {
            get {
                object obj = ResourceManager.GetObject("switch_21_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_21_1 {
            get {
                object obj = ResourceManager.GetObject("switch_21_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_210_0 {
            get {
                object obj = ResourceManager.GetObject("switch_210_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_210_1 {
            get {
                object obj = ResourceManager.GetObject("switch_210_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_210_2 {
            get {
                object obj = ResourceManager.GetObject("switch_210_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_211_0 {
            get {
                object obj = ResourceManager.GetObject("switch_211_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_211_1 {
            get {
                object obj = ResourceManager.GetObject("switch_211_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_211_2 {
            get {
                object obj = ResourceManager.GetObject("switch_211_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_212_0 {
            get {
                object obj = ResourceManager.GetObject("switch_212_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_212_1 {
            get {
                object obj = ResourceManager.GetObject("switch_212_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_212_2 {
            get {
                object obj = ResourceManager.GetObject("switch_212_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_213_0 {
            get {
                object obj = ResourceManager.GetObject("switch_213_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_213_1 {
            get {
                object obj = ResourceManager.GetObject("switch_213_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_213_2 {
            get {
                object obj = ResourceManager.GetObject("switch_213_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_214_0 {
            get {
                object obj = ResourceManager.GetObject("switch_214_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_214_1 {
            get {
                object obj = ResourceManager.GetObject("switch_214_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_214_2 {
            get {
                object obj = ResourceManager.GetObject("switch_214_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_215_0 {
            get {
                object obj = ResourceManager.GetObject("switch_215_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_215_1 {
            get {
                object obj = ResourceManager.GetObject("switch_215_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_215_2 {
            get {
                object obj = ResourceManager.GetObject("switch_215_2", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_22_0 {
            get {
                object obj = ResourceManager.GetObject("switch_22_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_22_1 {
            get {
                object obj = ResourceManager.GetObject("switch_22_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_23_0 {
            get {
                object obj = ResourceManager.GetObject("switch_23_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_23_1 {
            get {
                object obj = ResourceManager.GetObject("switch_23_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_24_0 {
            get {
                object obj = ResourceManager.GetObject("switch_24_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_24_1 {
            get {
                object obj = ResourceManager.GetObject("switch_24_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_25_0 {
            get {
                object obj = ResourceManager.GetObject("switch_25_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_25_1 {
            get {
                object obj = ResourceManager.GetObject("switch_25_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_26_0 {
            get {
                object obj = ResourceManager.GetObject("switch_26_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_26_1 {
            get {
                object obj = ResourceManager.GetObject("switch_26_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_27_0 {
            get {
                object obj = ResourceManager.GetObject("switch_27_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_27_1 {
            get {
                object obj = ResourceManager.GetObject("switch_27_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_28_0 {
            get {
                object obj = ResourceManager.GetObject("switch_28_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_28_1 {
            get {
                object obj = ResourceManager.GetObject("switch_28_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_29_0 {
            get {
                object obj = ResourceManager.GetObject("switch_29_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_29_1 {
            get {
                object obj = ResourceManager.GetObject("switch_29_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_3_0 {
            get {
                object obj = ResourceManager.GetObject("switch_3_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_3_1 {
            get {
                object obj = ResourceManager.GetObject("switch_3_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_30_0 {
            get {
                object obj = ResourceManager.GetObject("switch_30_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_30_1 {
            get {
                object obj = ResourceManager.GetObject("switch_30_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_31_0 {
            get {
                object obj = ResourceManager.GetObject("switch_31_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_31_1 {
            get {
                object obj = ResourceManager.GetObject("switch_31_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_32_0 {
            get {
                object obj = ResourceManager.GetObject("switch_32_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_32_1 {
            get {
                object obj = ResourceManager.GetObject("switch_32_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_33_0 {
            get {
                object obj = ResourceManager.GetObject("switch_33_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_33_1 {
            get {
                object obj = ResourceManager.GetObject("switch_33_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_34_0 {
            get {
                object obj = ResourceManager.GetObject("switch_34_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_34_1 {
            get {
                object obj = ResourceManager.GetObject("switch_34_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_35_0 {
            get {
                object obj = ResourceManager.GetObject("switch_35_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_35_1 {
            get {
                object obj = ResourceManager.GetObject("switch_35_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_36_0 {
            get {
                object obj = ResourceManager.GetObject("switch_36_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_36_1 {
            get {
                object obj = ResourceManager.GetObject("switch_36_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_37_0 {
            get {
                object obj = ResourceManager.GetObject("switch_37_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_37_1 {
            get {
                object obj = ResourceManager.GetObject("switch_37_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_38_0 {
            get {
                object obj = ResourceManager.GetObject("switch_38_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_38_1 {
            get {
                object obj = ResourceManager.GetObject("switch_38_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_39_0 {
            get {
                object obj = ResourceManager.GetObject("switch_39_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_39_1 {
            get {
                object obj = ResourceManager.GetObject("switch_39_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_4_0 {
            get {
                object obj = ResourceManager.GetObject("switch_4_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_4_1 {
            get {
                object obj = ResourceManager.GetObject("switch_4_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_40_0 {
            get {
                object obj = ResourceManager.GetObject("switch_40_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_40_1 {
            get {
                object obj = ResourceManager.GetObject("switch_40_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_41_0 {
            get {
                object obj = ResourceManager.GetObject("switch_41_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_41_1 {
            get {
                object obj = ResourceManager.GetObject("switch_41_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_42_0 {
            get {
                object obj = ResourceManager.GetObject("switch_42_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_42_1 {
            get {
                object obj = ResourceManager.GetObject("switch_42_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_43_0 {
            get {
                object obj = ResourceManager.GetObject("switch_43_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_43_1 {
            get {
                object obj = ResourceManager.GetObject("switch_43_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_44_0 {
            get {
                object obj = ResourceManager.GetObject("switch_44_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_44_1 {
            get {
                object obj = ResourceManager.GetObject("switch_44_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_45_0 {
            get {
                object obj = ResourceManager.GetObject("switch_45_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_45_1 {
            get {
                object obj = ResourceManager.GetObject("switch_45_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_46_0 {
            get {
                object obj = ResourceManager.GetObject("switch_46_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_46_1 {
            get {
                object obj = ResourceManager.GetObject("switch_46_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_47_0 {
            get {
                object obj = ResourceManager.GetObject("switch_47_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_47_1 {
            get {
                object obj = ResourceManager.GetObject("switch_47_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_48_0 {
            get {
                object obj = ResourceManager.GetObject("switch_48_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_48_1 {
            get {
                object obj = ResourceManager.GetObject("switch_48_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_49_0 {
            get {
                object obj = ResourceManager.GetObject("switch_49_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_49_1 {
            get {
                object obj = ResourceManager.GetObject("switch_49_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_5_0 {
            get {
                object obj = ResourceManager.GetObject("switch_5_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_5_1 {
            get {
                object obj = ResourceManager.GetObject("switch_5_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_50_0 {
            get {
                object obj = ResourceManager.GetObject("switch_50_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_50_1 {
            get {
                object obj = ResourceManager.GetObject("switch_50_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_51_0 {
            get {
                object obj = ResourceManager.GetObject("switch_51_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_51_1 {
            get {
                object obj = ResourceManager.GetObject("switch_51_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_52_0 {
            get {
                object obj = ResourceManager.GetObject("switch_52_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_52_1 {
            get {
                object obj = ResourceManager.GetObject("switch_52_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_53_0 {
            get {
                object obj = ResourceManager.GetObject("switch_53_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_53_1 {
            get {
                object obj = ResourceManager.GetObject("switch_53_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_54_0 {
            get {
                object obj = ResourceManager.GetObject("switch_54_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_54_1 {
            get {
                object obj = ResourceManager.GetObject("switch_54_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_55_0 {
            get {
                object obj = ResourceManager.GetObject("switch_55_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_55_1 {
            get {
                object obj = ResourceManager.GetObject("switch_55_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_56_0 {
            get {
                object obj = ResourceManager.GetObject("switch_56_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_56_1 {
            get {
                object obj = ResourceManager.GetObject("switch_56_1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] switch_57_0 {
            get {
                object obj = ResourceManager.GetObject("switch_57_0", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}

#pragma warning restore 1591
