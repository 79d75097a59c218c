/*
 * The KNX write-group type and the TypeConverter shared by KNX group properties in the property
 * grid. A write group holds at most one address, and its text form carries a leading "*" exactly
 * when internal_use is set. The converter turns grid text into a KnxReadGroup, a KnxWriteGroup or
 * a plain KnxGroupAddress, chosen by the property's declared type. It validates format, interface
 * use and the multi-group rule, and throws FormatException on failure. Text may first be
 * translated through the owning UI group via ReflectionHelper.TryParse, with the typed text kept
 * alongside each group. Conversion from text is refused while the owning group is in its runtime
 * view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    //Define Class
    [TypeConverter(typeof(KnxGroupAddressConverter))]
    public class KnxWriteGroup : KnxGroupAddress
    {

        /// <summary>
        /// Marks the group as internal; ToString renders it as a leading "*".
        /// </summary>
        public bool internal_use;
        /// <summary>
        /// Gates the converter: it sets internal_use for "*" text only when this is true. The
        /// string constructor sets internal_use from the "*" regardless.
        /// </summary>
        public bool internal_enabled;

        public KnxWriteGroup() : base( )
        {
            this.internal_enabled = false;
            this.groups = new List<KnxGroupBase>();
        }
        public KnxWriteGroup(Boolean internal_enabled_s): base()
        {
            this.internal_enabled = internal_enabled_s;
            this.groups = new List<KnxGroupBase>();
        }
        public KnxWriteGroup(string attr_value)
            : this(false, attr_value, null)
        {
        }

        /// <summary>
        /// Null or empty text yields an empty group list. With a uiGroup, the text may be
        /// translated, and the typed text is kept as originalValue whether or not translation
        /// succeeded; without one, originalValue stays null. Text that fails validation adds no
        /// group and raises no error.
        /// </summary>
        public KnxWriteGroup(Boolean internal_enabled_s, string attr_value, object uiGroup = null) :base()
        {
            this.internal_enabled = internal_enabled_s;
            this.groups = new List<KnxGroupBase>();
            if (!string.IsNullOrEmpty(attr_value))
            {
                string parsedValue = string.Empty;
                string originalValue = null;
                if (uiGroup != null)
                {
                    if (ReflectionHelper.TryParse(ref uiGroup, attr_value, out parsedValue))
                    {
                        originalValue = attr_value;
                        attr_value = parsedValue;
                    }
                    else
                    {
                        originalValue = attr_value;
                    }
                }

                if (attr_value.StartsWith("*"))
                {
                    // For example, "*" followed by an address that passes isValidKnxGroupNum
                    // yields one group with internal_use = true. The same address without "*"
                    // yields internal_use = false.
                    string value = attr_value.Substring(1);
                    if (KNXObject.isValidKnxGroupNum(ref value))
                    {
                        KnxGroupBase _group = KnxGroupBase.GetInstance(value, uiGroup, originalValue);
                        this.groups.Add(_group);
                        this.internal_use = true;
                    }
                }
                else
                {
                    if (KNXObject.isValidKnxGroupNum(ref attr_value))
                    {
                        KnxGroupBase _group = KnxGroupBase.GetInstance(attr_value, uiGroup, originalValue);
                        this.groups.Add(_group);
                        this.internal_use = false;
                    }
                }
            }
        }

        /// <summary>
        /// The same ref variable is passed to each group in turn, so a group that reassigns it
        /// changes the instance the next group receives.
        /// </summary>
        public void SetGroup(ref object uIGroupInstance)
        {
            foreach (var group in groups)
            {
                group.SetGroup(ref uIGroupInstance);
            }
        }

        public override String ToString()
        {
            if (this.groups == null)
                return string.Empty;
            else if (this.groups.Count == 0)
                return string.Empty;

            // For example, a base text of "*A" with internal_use false comes out as "A", and "A"
            // with internal_use true comes out as "*A".
            if (this.internal_use)
            {
                //Add external symbol (*) when internal_use setted.
                string s = base.ToString();
                if (!s.StartsWith("*"))
                {
                    return "*" + s;
                }
                else
                {
                    return s;
                }
            }
            else
            {
                //Remove external symbol (*) if present
                string s = base.ToString();
                if (s.StartsWith("*"))
                {
                    s = s.Remove(0, 1);
                }
                return s;
            }
        }
    }

    public class KnxGroupAddressConverter : TypeConverter
    {
        public KnxGroupAddressConverter() : base()
        {
        }

        /// <summary>
        /// sourceType is not examined. When the edited object, or any object in a multi-selection
        /// array, has an owning group in its runtime view, the method returns false; otherwise it
        /// returns true, including when Instance is null.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (context.Instance != null && !(context.Instance is object[]))
            {
                object contextInstance = context.Instance;
                if (ReflectionHelper.TryGetOwnGroup(ref contextInstance, out object ownerGroup))
                {
                    if (ReflectionHelper.GetRuntimeView(ref ownerGroup))
                        return false;
                }
            }
            else if (context.Instance is object[])
            {
                if (((object[])context.Instance).Any(o =>
                {
                    if (ReflectionHelper.TryGetOwnGroup(ref o, out object ownerGroup))
                    {
                        return ReflectionHelper.GetRuntimeView(ref ownerGroup);
                    }
                    return false;
                }))
                {
                    return false;
                }
            }

            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Non-string input goes to the base TypeConverter, which throws NotSupportedException.
            if (value is string == false)
            {
                return base.ConvertFrom(context, culture, value);
            }

            var value_c = Convert.ToString(value);
            var contextInstance = context.Instance;
            bool addressMatchesUIGroup = false;
            string UIGroupAddress = string.Empty;
            // When the owning UI group translates the text, UIGroupAddress holds the translation
            // and addressMatchesUIGroup is set; otherwise UIGroupAddress stays empty.
            if (ReflectionHelper.TryGetOwnGroup(ref contextInstance, out object uIGroupInstance) &&
                ReflectionHelper.TryParse(ref uIGroupInstance, value_c, out UIGroupAddress))
            {
                addressMatchesUIGroup = true;
            }

            KnxGroupAddress knxGroup = null;
            if (context.PropertyDescriptor.PropertyType == typeof(KnxReadGroup))
            {
                // The multiGroup setting of the current value carries over into the new group; it
                // defaults to false when there is no current value.
                KnxReadGroup knxReadGroup = (KnxReadGroup)context.PropertyDescriptor.GetValue(context.Instance);
                if (knxReadGroup != null)
                    knxGroup = new KnxReadGroup(knxReadGroup.multiGroup);
                else
                    knxGroup = new KnxReadGroup(false);
                knxGroup.groups = new List<KnxGroupBase>();

                // Pieces are split on ';' or ','. Empty pieces such as in "A;;B" are skipped, so
                // an empty string yields a group with no addresses.
                string[] cValues = value_c.Split(';', ',');
                string[] UIAddresses = UIGroupAddress.Split(';', ',');
                for (int i = 0; i < cValues.Length; i++)
                {
                    string cValue = cValues[i];
                    if (cValue != "")
                    {
                        if (addressMatchesUIGroup)
                        {
                            // Piece i is replaced by piece i of the translation, so the translated
                            // text must split into at least as many pieces as the typed text.
                            cValue = UIAddresses[i];
                        }

                        if (KNXObject.isValidKnxGroupNum(ref cValue))
                        {
                            //Validate Knx Interface
                            if (KnxGroupBase.ContainsInterface(cValue) && !commonDefs.SecondaryInterfacesEnabled)
                            {
                                throw new FormatException(commComponents.Resources.strings.KNX_Interface_Error);
                            }

                            //Validate Multigroup
                            if (knxGroup.groups.Count > 0)
                            {
                                // A second valid address is rejected unless multiGroup is set. For
                                // example, "A;B" with multiGroup false throws on B.
                                if (!((KnxReadGroup)knxGroup).multiGroup)
                                {
                                    throw new FormatException(commComponents.Resources.strings.KNX_Group_Error);
                                }
                            }

                            KnxGroupBase _group;
                            if (addressMatchesUIGroup)
                            {
                                // When translated, the typed piece is kept as the original text;
                                // otherwise the validated piece serves as both address and
                                // original.
                                _group = KnxGroupBase.GetInstance(cValue, uIGroupInstance, cValues[i]);
                            }
                            else
                            {
                                _group = KnxGroupBase.GetInstance(cValue, uIGroupInstance, cValue);
                            }
                            knxGroup.groups.Add(_group);
                        }
                        else
                        {
                            throw new FormatException(commComponents.Resources.strings.KNX_Group_Error);
                        }
                    }
                }
            }
            else if (context.PropertyDescriptor.PropertyType == typeof(KnxWriteGroup))
            {
                KnxWriteGroup knxWriteGroup = (KnxWriteGroup)context.PropertyDescriptor.GetValue(context.Instance);
                // internal_enabled carries over from the current value. An empty string yields a
                // write group with no addresses.
                if (knxWriteGroup != null)
                    knxGroup = new KnxWriteGroup(knxWriteGroup.internal_enabled);
                else
                    knxGroup = new KnxWriteGroup(false);

                if (value_c.Length > 0)
                {
                    if (addressMatchesUIGroup)
                    {
                        value_c = UIGroupAddress;
                    }

                    // The "*" test runs after translation, so the marker must survive TryParse.
                    // The full typed text, including "*", is stored as the original.
                    if (value_c.StartsWith("*"))
                    {
                        string c = value_c.Substring(1);
                        if (!KNXObject.isValidKnxGroupNum(ref c))
                        {
                            throw new FormatException(commComponents.Resources.strings.KNX_Group_Error);
                        }

                        //Validate Knx Interface
                        if (KnxGroupBase.ContainsInterface(c) && !commonDefs.SecondaryInterfacesEnabled)
                        {
                            throw new FormatException(commComponents.Resources.strings.KNX_Interface_Error);
                        }

                        KnxGroupBase _group = KnxGroupBase.GetInstance(c, uIGroupInstance, value.ToString());
                        knxGroup.groups.Add(_group);

                        //Activate internal use when setted (*).
                        KnxWriteGroup _g = (KnxWriteGroup)knxGroup;
                        // With internal_enabled false, the "*" is accepted but internal_use stays
                        // false, so ToString drops the marker.
                        if (_g.internal_enabled)
                        {
                            _g.internal_use = true;
                        }
                    }
                    else
                    {
                        if (!KNXObject.isValidKnxGroupNum(ref value_c))
                        {
                            throw new FormatException(commComponents.Resources.strings.KNX_Group_Error);
                        }

                        //Validate Knx Interface
                        if (KnxGroupBase.ContainsInterface(value_c) && !commonDefs.SecondaryInterfacesEnabled)
                        {
                            throw new FormatException(commComponents.Resources.strings.KNX_Interface_Error);
                        }

                        KnxGroupBase _group = KnxGroupBase.GetInstance(value_c, uIGroupInstance, value.ToString());
                        knxGroup.groups.Add(_group);
                        ((KnxWriteGroup)knxGroup).internal_use = false;
                    }
                }
            }
            else
            {
                // Any other property type gets a plain KnxGroupAddress with one validated address,
                // with no interface check and no UI group.
                knxGroup = new KnxGroupAddress();
                if (!KNXObject.isValidKnxGroupNum(ref value_c))
                {
                    throw new FormatException(commComponents.Resources.strings.KNX_Group_Error);
                }
                knxGroup.groups = new List<KnxGroupBase>();
                KnxGroupBase _group = KnxGroupBase.GetInstance(value_c);
                knxGroup.groups.Add(_group);
            }
            return knxGroup;
        }

        /// <summary>
        /// String output comes from value.ToString, so KnxWriteGroup's "*" handling appears in the
        /// grid. Any exception, including the one for a null destinationType, makes the method
        /// return null.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            try
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException("destinationType");
                }
                else
                {
                    if (destinationType == typeof(System.String) && value != null)
                    {
                        return value.ToString();
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
