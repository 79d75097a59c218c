/*
 * Holds an ordered list of group entries and renders them as one semicolon-separated string.
 * hasKNXGroup parses an address string and matches it against the entries by address, by
 * interface, or by both.
 */
using System;
using System.Collections.Generic;

namespace commComponents
{
    public class KnxGroupAddress
    {
        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        /// <value>The group.</value>
        public List<KnxGroupBase> groups;

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxGroupAddress"/> class.
        /// </summary>
        public KnxGroupAddress()
        {
            // The list is non-null after construction; subclasses assign their own list.
            groups = new List<KnxGroupBase>();
        }

        #region Methods

        /// <summary>
        /// Chooses text for each entry. A UI-bound entry shows its substituted value in runtime
        /// view, otherwise its key, or its address if the key is empty. Other entries show
        /// "address-interface" or just the address. For example, "1/2/3" plus "1/2/4" with
        /// interface 2 gives "1/2/3;1/2/4-2".
        /// </summary>
        public override string ToString()
        {
            string retVal = "";

            foreach (var g in groups)
            {
                // A single null entry makes the whole result empty, even after earlier entries
                // were rendered.
                if (g == null)
                    return string.Empty;
                if (g.HasUIGroup)
                {
                    if (g.GetRunTimeView())
                    {
                        retVal += g.GetValueByKey() + ";";
                    }
                    else if (string.IsNullOrEmpty(g.KeyParameterizedAddress))
                    {
                        retVal += g.Address + ";";
                    }
                    else
                    {
                        retVal += g.KeyParameterizedAddress + ";";
                    }
                }
                else if (g.HasInterface)
                {
                    //bus address
                    retVal += string.Format("{0}-{1};", g.Address, g.InterfaceNumber);
                }
                else
                {
                    retVal += g.Address + ";";
                }
            }

            //remove last ';'
            if (retVal.EndsWith(";"))
            {
                retVal = retVal.Remove(retVal.Length - 1);
            }

            return retVal;
        }

        /// <summary>
        /// "1/2/3-4" must match both parts, "1/2/3" matches on address only, and "-4" parses to an
        /// empty address with interface 4, so it matches on interface only.
        /// </summary>
        public bool hasKNXGroup(string knxGroup)
        {
            KnxGroupBase baseGr = KnxGroupBase.GetInstance(knxGroup);
            foreach (var g in this.groups)
            {
                if (baseGr.HasInterface && baseGr.HasAddress)
                {
                    if (g.Address == baseGr.Address)
                    {
                        if (g.InterfaceNumber == baseGr.InterfaceNumber)
                        {
                            return true;
                        }
                    }
                }
                else if (baseGr.HasInterface && !baseGr.HasAddress)
                {
                    if (baseGr.InterfaceNumber == g.InterfaceNumber)
                        return true;
                }
                else if (!baseGr.HasInterface && baseGr.HasAddress)
                {
                    if (g.Address == baseGr.Address)
                        return true;
                }
            }

            return false;
        }

        #endregion
    }
}
