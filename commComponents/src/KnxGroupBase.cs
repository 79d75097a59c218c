/*
 * Models one group entry: an address string, an optional interface number, an optional UI group
 * object and an optional key. Changing Address or InterfaceNumber recomputes a packed RawAddress.
 * Static helpers parse "address-interface" strings, with an optional leading '*', and pack
 * addresses, including a wildcard mask form.
 */
using System;
using System.Windows;

namespace commComponents
{
    /// <summary>
    /// Represents a base KNX group.
    /// </summary>
    public class KnxGroupBase
    {
        private string _address;
        /// <summary>
        /// -1 means "no interface" for HasInterface and for ToString.
        /// </summary>
        private int _interfaceNumber = -1;
        /// <summary>
        /// Non-null makes HasUIGroup true. The key and runtime-view calls are made by reflection on
        /// this object.
        /// </summary>
        private object _uiGroupInstance;

        /// <summary>
        /// Gets or sets the KNX group address.
        /// </summary>
        public string Address
        {
            get => _address;
            set
            {
                _address = value;
                RawAddress = this.GetRawAddress();
            }
        }

        /// <summary>
        /// The first part fills bits 11-15, the second bits 8-10, the third bits 0-7, and the
        /// interface bits 16 and up. For example, "1/2/3" gives 2048+512+3 = 2563, and interface 4
        /// adds 262144 for 264707.
        /// </summary>
        public uint RawAddress { get; private set; }

        /// <summary>
        /// Gets or sets the KNX interface number.
        /// </summary>
        public int InterfaceNumber
        {
            get => _interfaceNumber;
            set
            {
                _interfaceNumber = value;
                RawAddress = this.GetRawAddress();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has address.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has an address; otherwise, <c>false</c>.
        /// </value>
        public bool HasAddress
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Address);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has interface.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has an interface; otherwise, <c>false</c>.
        /// </value>
        public bool HasInterface
        {
            get
            {
                return _interfaceNumber != -1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has UI group.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has an user interface group; otherwise, <c>false</c>.
        /// </value>
        public bool HasUIGroup => _uiGroupInstance != null;

        /// <summary>
        /// Set by the constructor only when a key is supplied; otherwise it keeps its previous
        /// value.
        /// </summary>
        public string KeyParameterizedAddress { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxGroupBase"/> class.
        /// </summary>
        public KnxGroupBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxGroupBase"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="uiGroupInstance">The user interface group instance.</param>
        /// <param name="keyParameterizedAddress">The parameterized address key.</param>
        private KnxGroupBase(string address, object uiGroupInstance, string keyParameterizedAddress = null)
        {
            Address = address;
            _uiGroupInstance = uiGroupInstance;
            if (keyParameterizedAddress == null)
            {
                keyParameterizedAddress = string.Empty;
            }
            else
            {
                this.KeyParameterizedAddress = keyParameterizedAddress;
            }
        }

        /// <summary>
        /// InterfaceNumber is assigned after the chained constructor set Address, so its setter
        /// recomputes RawAddress with the interface bits included.
        /// </summary>
        private KnxGroupBase(string address, int interfaceNumber, object uiGroupInstance,
            string keyParameterizedAddress = null) : this(address, uiGroupInstance, keyParameterizedAddress)
        {
            InterfaceNumber = interfaceNumber;
        }

        /// <summary>
        /// Reads the UI group's public RuntimeView property by reflection.
        /// </summary>
        public bool GetRunTimeView()
        {
            return ReflectionHelper.GetRuntimeView(ref _uiGroupInstance);
        }

        public bool ContainsKey()
        {
            return ReflectionHelper.TryParse(ref _uiGroupInstance, this.KeyParameterizedAddress, out string _);
        }

        /// <summary>
        /// Calls SubstituteKeyWithValues on the UI group with the key. If that fails, the plain
        /// Address is returned.
        /// </summary>
        public string GetValueByKey()
        {
            if (ReflectionHelper.TryParse(ref _uiGroupInstance, this.KeyParameterizedAddress, out string value))
                return value;
            return Address;
        }

        private uint GetRawAddress()
        {
            if (!string.IsNullOrEmpty(this._address))
            {
                char[] sep = new char[] {'.', '/', ',', '-', ' '};
                ushort retVal = 0;

                var tArr = _address.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                // Fewer than three parts yields 0. Extra parts are ignored.
                if (tArr.Length >= 3)
                {
                    try
                    {
                        uint addr = 0;

                        retVal = ushort.Parse(tArr[2]);
                        // Each part is masked to its field width, so out-of-range numbers wrap
                        // instead of spilling into neighbouring fields. For example, a third part
                        // of 256 contributes 0.
                        addr = (uint) retVal & 0x000000ff;

                        retVal = ushort.Parse(tArr[1]);
                        addr += ((uint) retVal & 0x00000007) << 8;

                        retVal = ushort.Parse(tArr[0]);
                        addr += ((uint) retVal & 0x0000001f) << 11;

                        if (this.HasInterface)
                        {
                            addr += ((uint) this.InterfaceNumber << 16);
                        }

                        return addr;
                    }
                    catch
                    {
                        // A non-numeric part, or a value above 65535, yields 0.
                        return 0;
                    }
                }

                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Parses a full string such as "1/2/3-4". GetInstance extracts the interface, and '-' is
        /// also a separator here, so the parts are ["1","2","3","4"] and only the first three are
        /// packed.
        /// </summary>
        public static uint GetRawAddress(string address)
        {
            if (!string.IsNullOrEmpty(address))
            {
                KnxGroupBase knxGr = KnxGroupBase.GetInstance(address, null);

                if (address.StartsWith("*"))
                {
                    address = address.Substring(1, address.Length - 1);
                }

                char[] sep = new char[] {'.', '/', ',', '-', ' '};
                ushort retVal = 0;

                var tArr = address.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                if (tArr.Length >= 3)
                {
                    try
                    {
                        uint addr = 0;

                        retVal = ushort.Parse(tArr[2]);
                        addr = (uint) retVal & 0x000000ff;

                        retVal = ushort.Parse(tArr[1]);
                        addr += ((uint) retVal & 0x00000007) << 8;

                        retVal = ushort.Parse(tArr[0]);
                        addr += ((uint) retVal & 0x0000001f) << 11;

                        // An exception in this block, including an unparsed interface that leaves
                        // knxGr null, returns 0.
                        if (knxGr.HasInterface)
                        {
                            addr += ((uint) knxGr.InterfaceNumber << 16);
                        }

                        return addr;
                    }
                    catch
                    {
                        return 0;
                    }
                }

                return 0;
            }

            return 0;
        }

        public static uint GetRawAddress(string address, out uint mask)
        {
            mask = uint.MaxValue;
            if (!string.IsNullOrEmpty(address))
            {
                char[] sep = new char[] {'.', '/', ',', '-', ' '};
                uint retVal = 0;

                var tArr = address.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                if (tArr.Length >= 3)
                {
                    try
                    {
                        uint addr = 0;

                        if (tArr[2] != "*")
                        {
                            retVal = ushort.Parse(tArr[2]);
                            addr = retVal & 0x000000ff;
                        }
                        else
                        {
                            // This assignment replaces the mask, so it also clears the top byte.
                            mask = 0x00ffff00;
                        }

                        if (tArr[1] != "*")
                        {
                            retVal = ushort.Parse(tArr[1]);
                            addr += (retVal & 0x00000007) << 8;
                        }
                        else
                        {
                            mask &= 0x00fff8ff;
                        }

                        if (tArr[0] != "*")
                        {
                            retVal = ushort.Parse(tArr[0]);
                            addr += (retVal & 0x0000001f) << 11;
                        }
                        else
                        {
                            mask &= 0x00ff07ff;
                        }

                        if (tArr.Length >= 4)
                        {
                            if (tArr[3] != "*")
                            {
                                retVal = ushort.Parse(tArr[3]);
                                // The fourth part is the interface and is not masked to a width.
                                addr += retVal << 16;
                            }
                            else
                            {
                                mask &= 0x0000ffff;
                            }
                        }

                        return addr;
                    }
                    catch
                    {
                        // mask may already be narrowed when 0 is returned after a parse failure.
                        return 0;
                    }
                }
            }

            return 0;
        }

        public static bool ContainsInterface(string address)
        {
            KnxGroupBase knxGr = KnxGroupBase.GetInstance(address, null);
            if (knxGr != null)
                return knxGr.HasInterface;
            return false;
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="uiGroupInstance">The user interface group instance.</param>
        /// <param name="keyParameterizedAddress">The parameterized address key.</param>
        /// <returns>KnxGroupBase.</returns>
        public static KnxGroupBase GetInstance(string address, object uiGroupInstance = null,
            string keyParameterizedAddress = null)
        {
            KnxGroupBase returnKnxGr = null;

            // Blank input yields null. A leading '*' is stripped, so "*1/2/3" parses as "1/2/3".
            if (string.IsNullOrWhiteSpace(address))
            {
                return returnKnxGr;
            }
            else if (address.StartsWith("*"))
            {
                address = address.Substring(1, address.Length - 1);
            }

            if (address.Contains("-"))
            {
                string[] componentsKnx = address.Split('-');
                if (componentsKnx.Length < 2)
                {
                    return returnKnxGr;
                }
                else if (componentsKnx.Length > 2)
                {
                    //more than one '-'
                    throw new NotImplementedException();
                }

                string knxAddress = componentsKnx[0];
                int interfaceNumber;
                // A non-integer interface yields null. For example, "1/2/3-x".
                if (int.TryParse(componentsKnx[1], out interfaceNumber))
                {
                    returnKnxGr = new KnxGroupBase(knxAddress, interfaceNumber, uiGroupInstance,
                        keyParameterizedAddress);
                }
            }
            else
            {
                returnKnxGr = new KnxGroupBase(address, uiGroupInstance, keyParameterizedAddress);
            }

            return returnKnxGr;
        }

        public static bool IsValidInterfaceNumber(string interfaceNumber)
        {
            int isValid;
            // Only the values 1 through 254 pass.
            return int.TryParse(interfaceNumber, out isValid) && isValid > 0 && isValid < 255;
        }

        /// <summary>
        /// True for strings such as "-3"; false for "3" and for "-".
        /// </summary>
        public static bool IsInterfaceNumberFormat(string interfaceNumberStringRaw)
        {
            if (!interfaceNumberStringRaw.StartsWith("-"))
            {
                return false;
            }

            int _;
            return int.TryParse(interfaceNumberStringRaw.Substring(1, interfaceNumberStringRaw.Length - 1), out _);
        }

        /// <summary>
        /// Replaces the UI binding. HasUIGroup and KnxGroupAddress.ToString follow the new object.
        /// </summary>
        public void SetGroup(ref object uiGroupInstance)
        {
            _uiGroupInstance = uiGroupInstance;
        }

        public override string ToString()
        {
            // Produces the form that GetInstance parses back, for example "1/2/3-4".
            if (this.HasInterface)
            {
                return string.Format("{0}-{1}", Address, InterfaceNumber);
            }

            return Address ?? "";
        }
    }
}
