/*
 * Tracks which licenses a server holds as bit flags in a ulong, one bit for each single
 * CfgLicenseTypes flag. Each server type has a default set, always granted, and a supported set,
 * which for WinMe01 also depends on whether the serial is marked for Italy; the constructor
 * computes both once. UserActiveLicenses holds the stored licenses, and the query methods check
 * that every bit of the requested type is present. When the server type changes, the chaining
 * constructor keeps the new type's defaults plus the licenses it supports that the old instance
 * had enabled, and ToString lists the stored licenses as product codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ServerMgr;

namespace commComponents
{
    public class LicensesManager
    {
        public enum CfgLicenseTypes : ulong
        {
            /// <summary>
            /// NOLIC is 0, so every all-bits check on it passes.
            /// </summary>
            NOLIC = 0x0000000000000,
            Security = 0x0000000000001,
            Intercom = 0x0000000000002,
            DoorComPBX = 0x0000000000800,
            /// <summary>
            /// UPSW1 = 0x1 | 0x2 | 0x800 = 0x803, and UPSW3 below = 0x10 | 0x80 = 0x90; checks on
            /// these composites pass only when all their bits are set.
            /// </summary>
            UPSW1 = Security | Intercom | DoorComPBX,
            Automation = 0x00000000000040,
            IRTrans = 0x0000000000010,
            AudioVideo = 0x00000000000080,
            UPSW3 = IRTrans | AudioVideo,
            Reporting = 0x00000000000008,
            WebLight = 0x00000000000100,
            WebFull = 0x00000000000200,
            Belridor = 0x00000000000400,
            /// <summary>
            /// Zenbeto and HotelManager have no bits of their own. Zenbeto is 0x500 = Belridor |
            /// WebLight, and HotelManager is 0x700 = Belridor | WebFull | WebLight. So any check for
            /// them is true whenever those bits are all set.
            /// </summary>
            Zenbeto = 0x00000000000500,
            HotelManager = 0x00000000000700,
            UPSWBRICK = 0x00000000008000,
            Hue = 0x00000000001000,
            MyHome = 0x00000000002000,
            Zwave = 0x00000000004000,
            Sonos = 0x00000000040000,
            VoiceControl = 0x00000000080000,
            ViaVai1 = 0x00000000100000, //[3-10]
            ViaVai2 = 0x00000000200000, //[11-50]
            ViaVai3 = 0x00000000400000, //[>50]
            Bacnet = 0x0000000001000000,
            // Members the system components (sysComponents) use.
            ALL_ADVANCED = 0x2000000,
            CDZQuante_Core = 0x8000000,
            ELRIVEX = 0x10000000,
            ETHERNET_GATEWAY = 0x20000000,
            E_CPL_SysSerialGateway = 0x40000000,
            HVAC_LICENSE = 0x200000000,
            IROOM_CONTROLLER = 0x400000000,
            L01_Dispositivi_GatewayViscoElastici = 0x800000000,
            LITE = 0x10000000000,
            LT_HAS_3RDPARTY_DRIVERS = 0x20000000000,
            PRO = 0x40000000000,
            PROTOCOL_MODBUS = 0x80000000000,
            PRO_LICENSE = 0x100000000000,
            SERIAL_GATEWAY = 0x200000000000,
            SYSTEM_ACCESS_CONTROL = 0x800000000000,
            SYSTEM_ACCESS_CONTROL_E = 0x1000000000000,
            SYSTEM_ACCESS_CONTROL_F = 0x2000000000000,
        };

        /// <summary>
        /// Granted for the server type whatever is stored; IsLicenseDefault reads only this field.
        /// </summary>
        private readonly ulong _serverDefaultLicenses;
        /// <summary>
        /// Already includes the default bits, which every constructor ORs in.
        /// </summary>
        private readonly ulong _serverSupportedLicenses;
        /// <summary>
        /// Public and settable, so callers can store any combination, including bits the server
        /// does not support; the query methods do not mask it with the supported set.
        /// </summary>
        public ulong UserActiveLicenses { get; set; }
        public string ServerSerial { get; }
        public ServerSerialHelper.ServerType ServerType { get; }

        /// <summary>
        /// A fresh manager starts with exactly the server type's defaults active.
        /// </summary>
        public LicensesManager(string serverSerial, ServerSerialHelper.ServerType serverType)
        {
            _serverDefaultLicenses = GetDefaultLicenseNumber(serverType);
            _serverSupportedLicenses = GetSupportedLicenseNumber(serverSerial, serverType) | _serverDefaultLicenses;
            ServerSerial = serverSerial; ServerType = serverType;
            UserActiveLicenses = _serverDefaultLicenses;
        }

        /// <summary>
        /// licenseNumber is stored as given, without masking by the default or supported sets.
        /// </summary>
        public LicensesManager(ulong licenseNumber, string serverSerial, ServerSerialHelper.ServerType serverType)
        {
            _serverDefaultLicenses = GetDefaultLicenseNumber(serverType);
            _serverSupportedLicenses = GetSupportedLicenseNumber(serverSerial, serverType) | _serverDefaultLicenses;
            ServerSerial = serverSerial; ServerType = serverType;
            UserActiveLicenses = licenseNumber;
        }

        //Esempi di chaining --> new Licenses(oldLicenses, newServerType)
        public LicensesManager(LicensesManager previousLicenseManagerInstance,
            ServerSerialHelper.ServerType newServerType)
        {
            // Defaults and support come from the new type, while the serial is carried over, so
            // the Italy check for WinMe01 uses the old serial.
            _serverDefaultLicenses = GetDefaultLicenseNumber(newServerType);
            _serverSupportedLicenses = GetSupportedLicenseNumber(previousLicenseManagerInstance.ServerSerial, newServerType)
                | _serverDefaultLicenses;
            ServerSerial = previousLicenseManagerInstance.ServerSerial;
            ServerType = newServerType;

            // Must run after both sets are computed, because the migration filters against them.
            MigratePreviousStoredLicenses(previousLicenseManagerInstance);
        }

        /// <summary>
        /// UserActiveLicenses is a ulong, so changing it on the copy leaves the original as it was.
        /// </summary>
        public LicensesManager ShallowCopy()
        {
            return (LicensesManager)MemberwiseClone();
        }

        //Solo per casi di cambio server
        private void MigratePreviousStoredLicenses(LicensesManager previousLicensesManagerInstance)
        {
            UserActiveLicenses = _serverDefaultLicenses;

            List<CfgLicenseTypes> convertedLicenseList = new List<CfgLicenseTypes>();

            // Enum.GetValues includes NOLIC and the composite members; NOLIC passes as a default
            // but ORs in nothing, and a composite passes only when each of its bits would pass
            // alone, so it adds no new bit.
            foreach (CfgLicenseTypes type in Enum.GetValues(typeof(CfgLicenseTypes)))
            {
                if (IsLicenseDefault(type))
                {
                    convertedLicenseList.Add(type);
                }
                else if (IsLicenseSupported(type) && previousLicensesManagerInstance.IsLicenseEnabled(type))
                {
                    convertedLicenseList.Add(type);
                }
            }

            UserActiveLicenses = UpdateLicense(convertedLicenseList.ToArray());
        }

        private ulong UpdateLicense(params CfgLicenseTypes[] licenseTypes)
        {
            // No arguments give 0; otherwise the flags are ORed together.
            ulong tmpLicense = 0;
            foreach (CfgLicenseTypes licenseType in licenseTypes)
            {
                tmpLicense |= (ulong)licenseType;
            }
            return tmpLicense;
        }

        /// <summary>
        /// Server types not listed here get 0, which leaves only the defaults that the constructors
        /// OR in.
        /// </summary>
        private ulong GetSupportedLicenseNumber(string serverSerial, ServerSerialHelper.ServerType serverType)
        {
            if (serverType == ServerSerialHelper.ServerType.DomusPlusRack)
            {
                return UpdateLicense(
                CfgLicenseTypes.AudioVideo, CfgLicenseTypes.Sonos, CfgLicenseTypes.Security,
                CfgLicenseTypes.Belridor, CfgLicenseTypes.Reporting, CfgLicenseTypes.MyHome, CfgLicenseTypes.Hue);
            }
            if (serverType == ServerSerialHelper.ServerType.CDm1A02 || serverType == ServerSerialHelper.ServerType.WinCdm1A02)
            {
                ulong tmpLicense = UpdateLicense(CfgLicenseTypes.Zwave, CfgLicenseTypes.Security,
                    CfgLicenseTypes.DoorComPBX, CfgLicenseTypes.Reporting, CfgLicenseTypes.Automation, CfgLicenseTypes.Belridor,
                    CfgLicenseTypes.Hue, CfgLicenseTypes.MyHome, CfgLicenseTypes.WebFull, CfgLicenseTypes.ViaVai1, CfgLicenseTypes.ViaVai2, CfgLicenseTypes.ViaVai3,
                    CfgLicenseTypes.Bacnet);
                return tmpLicense;
            }
            if (serverType == ServerSerialHelper.ServerType.DomusPro || serverType == ServerSerialHelper.ServerType.CDm1)
            {
                ulong tmpLicense = UpdateLicense(CfgLicenseTypes.Zwave, CfgLicenseTypes.Security,
                    CfgLicenseTypes.DoorComPBX, CfgLicenseTypes.Reporting, CfgLicenseTypes.Automation, CfgLicenseTypes.Belridor,
                    CfgLicenseTypes.Hue, CfgLicenseTypes.MyHome, CfgLicenseTypes.Sonos,
                    CfgLicenseTypes.ViaVai1, CfgLicenseTypes.ViaVai2, CfgLicenseTypes.ViaVai3,
                    CfgLicenseTypes.Bacnet);
                return tmpLicense;
            }
            if (serverType == ServerSerialHelper.ServerType.WinMe01)
            {
                List<CfgLicenseTypes> licenseList = new List<CfgLicenseTypes>()
                {
                    CfgLicenseTypes.DoorComPBX, CfgLicenseTypes.Reporting,
                    CfgLicenseTypes.Hue, CfgLicenseTypes.MyHome, CfgLicenseTypes.Sonos,
                    CfgLicenseTypes.ViaVai1, CfgLicenseTypes.ViaVai2, CfgLicenseTypes.ViaVai3,
                CfgLicenseTypes.Bacnet};
                // Only this branch reads serverSerial; every other server type ignores it.
                ServerSerialHelper tmp = new ServerSerialHelper(serverSerial);
                // Outside Italy, WinMe01 also supports Zwave, AudioVideo and Belridor.
                if (!tmp.IsForItaly)
                {
                    licenseList.AddRange(new List<CfgLicenseTypes>() { CfgLicenseTypes.Zwave, CfgLicenseTypes.AudioVideo, CfgLicenseTypes.Belridor });
                }
                return UpdateLicense(licenseList.ToArray());
            }
            else if (serverType == ServerSerialHelper.ServerType.Domz1)
            {
                return UpdateLicense(CfgLicenseTypes.Zwave, CfgLicenseTypes.Security,
                    CfgLicenseTypes.Reporting, CfgLicenseTypes.Belridor,
                    CfgLicenseTypes.Hue, CfgLicenseTypes.MyHome, CfgLicenseTypes.WebFull,
                    CfgLicenseTypes.ViaVai1, CfgLicenseTypes.ViaVai2, CfgLicenseTypes.ViaVai3,
                    CfgLicenseTypes.Bacnet);
            }
            return 0;
        }

        /// <summary>
        /// DomusPlusRack and any server type not listed get no defaults, so a new manager for them
        /// starts with nothing active.
        /// </summary>
        private ulong GetDefaultLicenseNumber(ServerSerialHelper.ServerType serverType)
        {
            ulong defaultLicenses;
            if (serverType == ServerSerialHelper.ServerType.DomusPlusRack)
            {
                defaultLicenses = UpdateLicense();
            }
            else if (serverType == ServerSerialHelper.ServerType.CDm1 || serverType == ServerSerialHelper.ServerType.CDm1A02
                || serverType == ServerSerialHelper.ServerType.WinCdm1A02)
            {
                defaultLicenses = UpdateLicense(CfgLicenseTypes.IRTrans, CfgLicenseTypes.AudioVideo,
                    CfgLicenseTypes.Sonos, CfgLicenseTypes.WebLight, CfgLicenseTypes.VoiceControl);
            }
            else if (serverType == ServerSerialHelper.ServerType.WinMe01)
            {
                defaultLicenses = UpdateLicense(CfgLicenseTypes.IRTrans, CfgLicenseTypes.VoiceControl, CfgLicenseTypes.WebLight);
            }
            else if (serverType == ServerSerialHelper.ServerType.Domz1)
            {
                defaultLicenses = UpdateLicense(CfgLicenseTypes.IRTrans, CfgLicenseTypes.AudioVideo, CfgLicenseTypes.DoorComPBX,
                    CfgLicenseTypes.Automation, CfgLicenseTypes.Sonos, CfgLicenseTypes.WebLight,
                    CfgLicenseTypes.VoiceControl);
            }
            else if (serverType == ServerSerialHelper.ServerType.DomusPro)
            {
                defaultLicenses = UpdateLicense(CfgLicenseTypes.IRTrans, CfgLicenseTypes.WebLight, CfgLicenseTypes.VoiceControl);
            }
            else
            {
                defaultLicenses = UpdateLicense();
            }
            return defaultLicenses;
        }

        internal bool IsLicenseEnabled(CfgLicenseTypes licenseType)
        {
            // True only when every bit of licenseType is set; the migration reads the previous
            // instance through this method.
            return ((UserActiveLicenses & (ulong)licenseType) == (ulong)licenseType);
        }

        public bool IsLicenseDefault(CfgLicenseTypes type)
        {
            return ((_serverDefaultLicenses & (ulong)type) == (ulong)type);
        }

        public bool HasStoredLicense(CfgLicenseTypes type)
        {
            // Same test as IsLicenseEnabled, but public.
            return ((UserActiveLicenses & (ulong)type) == (ulong)type);
        }
        public bool IsLicenseSupported(CfgLicenseTypes type)
        {
            // Example: for DomusPro, IRTrans is a default and Sonos is in the supported list, so
            // both return true, while WebFull is in neither and returns false.
            return (((_serverDefaultLicenses | _serverSupportedLicenses) & (ulong)type) == (ulong)type);
        }

        public override string ToString()
        {

            // Each stored license checked below appends its code and " + " in this fixed order, so
            // Security and Hue give "UPSW1.1 + UPSWHUE + ", and nothing stored gives an empty
            // string. Automation, UPSWBRICK, the composite members and the flags from ALL_ADVANCED
            // onward are never listed.
            StringBuilder strLic = new StringBuilder();

            if (HasStoredLicense(CfgLicenseTypes.Security))
                strLic.Append("UPSW1.1 + ");

            if (HasStoredLicense(CfgLicenseTypes.Intercom))
                strLic.Append("UPSW1.2 + ");

            if (HasStoredLicense(CfgLicenseTypes.DoorComPBX))
                strLic.Append("UPSW1.3 + ");
            if (HasStoredLicense(CfgLicenseTypes.IRTrans))
                strLic.Append("UPSW3.1 + ");

            if (HasStoredLicense(CfgLicenseTypes.AudioVideo))
                strLic.Append("UPSW3.2 + ");

            if (HasStoredLicense(CfgLicenseTypes.Reporting))
                strLic.Append("UPSW4 + ");

            if (HasStoredLicense(CfgLicenseTypes.WebLight))
                strLic.Append("UPWEB.LIGHT + ");

            if (HasStoredLicense(CfgLicenseTypes.WebFull))
                strLic.Append("UPWEB.FULL + ");

            if (HasStoredLicense(CfgLicenseTypes.Belridor))
                strLic.Append("UPSWLUTRON + ");

            if (HasStoredLicense(CfgLicenseTypes.Hue))
                strLic.Append("UPSWHUE + ");
            if (HasStoredLicense(CfgLicenseTypes.MyHome))
                strLic.Append("UPSWMYHOME + ");
            if (HasStoredLicense(CfgLicenseTypes.Zwave))
                strLic.Append("UPSWZWAVE + ");

            if (HasStoredLicense(CfgLicenseTypes.VoiceControl))
                strLic.Append("UPSWVC + ");


            if (HasStoredLicense(CfgLicenseTypes.Sonos))
                strLic.Append("UPSW2.5 + ");
            if (HasStoredLicense(CfgLicenseTypes.ViaVai1))
                strLic.Append("VAI3-10 + ");
            if (HasStoredLicense(CfgLicenseTypes.ViaVai2))
                strLic.Append("VAI11-50 + ");
            if (HasStoredLicense(CfgLicenseTypes.ViaVai3))
                strLic.Append("VAI51 + ");
            if (HasStoredLicense(CfgLicenseTypes.Bacnet))
                strLic.Append("UPSWBACNET + ");

            return strLic.ToString();
        }
    }
}
