/*
 * Helpers for classifying and checking KNX group values. They map a type name to Read or Write,
 * validate an address string with three independent checks, and test whether a read or write group
 * already holds a given address, where an address may match by interface, by group address or by
 * both.
 */
using System;
using System.Windows.Forms;

namespace commComponents
{
    public static class KnxUtils
    {
        /// <summary>
        /// Also used as the KnxEditorView of the editor windows, which RefreshETS reads to choose
        /// between reopening for read or for write.
        /// </summary>
        public enum KnxProperty
        {
            Read,
            Write
        }
        /// <summary>
        /// Compares case-insensitively against the two class names; for example, "knxwritegroup"
        /// returns true with Write. When nothing matches, the out value is still set to Read, so
        /// callers must check the return value first.
        /// </summary>
        public static Boolean IsKnxProperty(string propertyNameFromType, out KnxProperty knxPropertyType)
        {
            var typeNameKnxWrite = typeof(KnxWriteGroup).Name;
            var typeNameKnxRead = typeof(KnxReadGroup).Name;

            bool isKnxProperty;
            if (string.Compare(typeNameKnxWrite, propertyNameFromType, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                isKnxProperty = true;
                knxPropertyType = KnxProperty.Write;
            }
            else if (string.Compare(typeNameKnxRead, propertyNameFromType, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                isKnxProperty = true;
                knxPropertyType = KnxProperty.Read;
            }
            else
            {
                isKnxProperty = false;
                knxPropertyType = KnxProperty.Read;
            }

            return isKnxProperty;
        }

        public static string IsValidKnxAddress(string knxAddress, out bool result, bool promptErrror = true)
        {
            // A blank address counts as valid and comes back as an empty string.
            if (string.IsNullOrWhiteSpace(knxAddress))
            {
                result = true;
                return string.Empty;
            }

            // Both KNXObject checks take the address by ref, so the returned string is whatever
            // they leave in it, not necessarily the caller's text.
            var valid1 = KNXObject.isValidKnxGroup(ref knxAddress);
            var valid2 = KNXObject.isValidKnxGroupNum(ref knxAddress);

            bool valid3;
            try
            {
                _ = KnxGroupBase.GetInstance(knxAddress); //InstanceCreation can throw formatException
                valid3 = true;
            }
            catch
            {
                valid3 = false;
            }

            // All three checks must pass. The error box appears only when promptErrror is true,
            // and result is false either way.
            if (!valid1 || !valid2 || !valid3)
            {
                if (promptErrror)
                {
                    MessageBox.Show(commonDefs.main_form, commComponents.Resources.strings.KNX_Group_Error, "KNX Group Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                result = false;
                return knxAddress;
            }
            result = true;
            return knxAddress;
        }

        /// <summary>
        /// Parses knxGroup once, then returns true at the first stored group that matches. If the
        /// parsed group has both interface and address, both must be equal. If it has only an
        /// interface, any group on that interface matches. If it has only an address, any group
        /// with that address matches. If it has neither, nothing matches.
        /// </summary>
        public static Boolean HasKnxGroup(string knxGroup, KnxReadGroup knxReadGroup)
        {
            if (knxReadGroup == null)
            {
                return false;
            }

            KnxGroupBase new_knxGroup = KnxGroupBase.GetInstance(knxGroup);
            if (new_knxGroup == null)
            {
                return false;
            }

            foreach (var group in knxReadGroup.groups)
            {
                if (new_knxGroup.HasInterface && new_knxGroup.HasAddress)
                {
                    if (group.Address == new_knxGroup.Address && group.InterfaceNumber == new_knxGroup.InterfaceNumber)
                        return true;
                }
                else if (new_knxGroup.HasInterface && !new_knxGroup.HasAddress)
                {
                    if (new_knxGroup.InterfaceNumber == group.InterfaceNumber)
                        return true;
                }
                else if (!new_knxGroup.HasInterface && new_knxGroup.HasAddress)
                {
                    if (group.Address == new_knxGroup.Address)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Parses through the KnxWriteGroup constructor, which keeps at most one group and adds
        /// none when the text fails validation, so invalid text returns false. A leading "*" is
        /// stripped during parsing. Matching then uses the same interface/address rules as the read
        /// overload, applied to that single group.
        /// </summary>
        public static Boolean HasKnxGroup(string knxGroup, KnxWriteGroup knxWriteGroup)
        {
            if (knxWriteGroup == null)
            {
                return false;
            }

            KnxWriteGroup new_knxGroup = new KnxWriteGroup(knxGroup);
            if (new_knxGroup == null)
            {
                return false;
            }
            if (new_knxGroup.groups == null || new_knxGroup.groups.Count <= 0)
            {
                return false;
            }

            foreach (var group in knxWriteGroup.groups)
            {
                if (new_knxGroup.groups[0].HasInterface && new_knxGroup.groups[0].HasAddress)
                {
                    if (group.Address == new_knxGroup.groups[0].Address && group.InterfaceNumber == new_knxGroup.groups[0].InterfaceNumber)
                        return true;
                }
                else if (new_knxGroup.groups[0].HasInterface && !new_knxGroup.groups[0].HasAddress)
                {
                    if (new_knxGroup.groups[0].InterfaceNumber == group.InterfaceNumber)
                        return true;
                }
                else if (!new_knxGroup.groups[0].HasInterface && new_knxGroup.groups[0].HasAddress)
                {
                    if (group.Address == new_knxGroup.groups[0].Address)
                        return true;
                }
            }

            return false;
        }

        public static Boolean IsKnxCommand()
        {
            return false;
        }
    }
}
