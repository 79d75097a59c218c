/*
 * A group list with a multiGroup flag, which the editor uses to choose a list view or a
 * single-address view. The string constructor splits its input on ';' or ',', skips empty tokens
 * and keeps only the tokens that pass isValidKnxGroupNum. When a UI group is given, each token is
 * first tried as a key through the UI group's SubstituteKeyWithValues, and the token itself is
 * stored as the entry's key.
 */
using System;
using System.Collections.Generic;

namespace commComponents
{
    public class KnxReadGroup : KnxGroupAddress
    {
        #region Fields

        /// <summary>
        /// True selects the editor's list view. False edits only the first entry.
        /// </summary>
        public bool multiGroup;

        #endregion

        #region CTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxReadGroup"/> class.
        /// </summary>
        public KnxReadGroup()
        {
            multiGroup = false;
            groups = new List<KnxGroupBase>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxReadGroup"/> class.
        /// </summary>
        /// <param name="has_multiGroup">if set to <c>true</c> [has_multi group].</param>
        public KnxReadGroup(bool has_multiGroup)
        {
            multiGroup = has_multiGroup;
            groups = new List<KnxGroupBase>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxReadGroup"/> class.
        /// </summary>
        /// <param name="has_multiGroup">if set to <c>true</c> [has_multi group].</param>
        /// <param name="attr_value">The attr_value.</param>
        public KnxReadGroup(bool has_multiGroup, string attr_value, string keyParameterizedAddress = null,
            object uiGroup = null)
        {
            multiGroup = has_multiGroup;
            groups = new List<KnxGroupBase>();

            if (!string.IsNullOrEmpty(attr_value))
            {
                // "1/2/3;;1/2/4" yields three tokens; the empty one is skipped below.
                string[] valArr = attr_value.Split(new char[] {';', ','});
                foreach (string key in valArr)
                {
                    string val = key;
                    if (!string.IsNullOrEmpty(val))
                    {
                        if (uiGroup != null)
                        {
                            if (ReflectionHelper.TryParse(ref uiGroup, val, out string parsedAddress))
                            {
                                // Whether or not substitution succeeds, the key becomes the raw
                                // token. This overwrites the caller's keyParameterizedAddress for
                                // this entry and all later ones.
                                keyParameterizedAddress = val;
                                val = parsedAddress;
                            }
                            else
                            {
                                keyParameterizedAddress = val;
                            }
                        }

                        // Only the substituted address, or the raw token, is validated; entries
                        // that fail are dropped.
                        if (KNXObject.isValidKnxGroupNum(ref val))
                        {
                            KnxGroupBase knxGr = KnxGroupBase.GetInstance(val, uiGroup, keyParameterizedAddress);
                            groups.Add(knxGr);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Binds the same UI group object to every current entry. Entries added later are not
        /// bound.
        /// </summary>
        public void SetGroup(ref object uIGroupInstance)
        {
            foreach (var gr in groups)
            {
                gr.SetGroup(ref uIGroupInstance);
            }
        }

        #region Public Methods

        /// <summary>
        /// Same output as the base class.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        #endregion
    }
}
