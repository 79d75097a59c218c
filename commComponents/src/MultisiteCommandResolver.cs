using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Utils;

namespace commComponents
{
    /// <summary>
    /// Resolves the site-specific command of a Multisite wrapper command from
    /// its token, and enumerates the resulting command's parameters so the
    /// property grid can present them as individual properties.
    ///
    /// A Multisite command's token is a composite: "<STDID>#<MSID>|<Site>|<siteParams...>"
    /// where <STDID> names the target site command and the fields after the
    /// site are that command's own parameters.
    /// </summary>
    public static class MultisiteCommandResolver
    {
        /// <summary>
        /// Index into the part of a Multisite command's token after '#' at which
        /// the inner site command's own parameters begin: slot 0 is the
        /// multisite ID, slot 1 the site.
        /// </summary>
        private const int PARAM_SLOT_OFFSET = 2;

        /// <summary>
        /// Resolves the inner site-specific command a Multisite wrapper command
        /// will actually emit, given its current token ("<STDID>#<MSID>|...").
        /// </summary>
        public static GenericCommandDesc ResolveInnerCommand(GenericCommandDesc wrapperCommand, string token)
        {
            try
            {
                // A token without '#' is not a Multisite composite, and callers treat the null
                // result as "no nested fields".
                if (wrapperCommand == null || string.IsNullOrEmpty(token) || token.IndexOf('#') < 0) return null;

                string[] components = token.Split('#');
                if (components.Length < 2) return null;

                // The part before '#' is the Multisite command ID, translated to the standard ID
                // used as the key of the site command table.
                string stdCommandID = commonDefs.convertCommandIDFromMultisiteToStd(components[0]);
                string[] componentsRemainder = components[1].Split('|');
                // Slot 0 after '#' must be the integer multisite ID, which selects the site
                // variant. For "X#2|1|5", the ID is 2.
                if (componentsRemainder.Length < 1 || !int.TryParse(componentsRemainder[0], out int multisiteID)) return null;

                OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> descs = GetSiteCommandDescs(wrapperCommand.parent);
                if (descs == null) return null;

                // Both lookups must succeed. An unknown command or an unknown site ID gives null.
                if (descs.TryGetValue(stdCommandID, out var sites) && sites.TryGetValue(multisiteID, out var innerCommand))
                {
                    return innerCommand;
                }
            }
            catch
            {
                // A malformed token or unloaded device description falls back
                // to plain single-field editing rather than throwing inside
                // the property grid.
            }
            return null;
        }

        /// <summary>
        /// The SubCommandParamPropertyDescriptor instances corresponding to a
        /// Multisite command's inner command's parameters, using the given
        /// token read/write callbacks to splice values back into the host
        /// command's token.  Returns null whenever the inner command can't be resolved.
        /// </summary>
        public static PropertyDescriptor[] GetInnerDescriptors(
            GenericCommandDesc wrapperCommand,
            Func<string> readToken,
            Action<string> writeToken)
        {
            GenericCommandDesc inner = ResolveInnerCommand(wrapperCommand, readToken());
            // Null means the caller keeps plain single-field editing for the whole token.
            if (inner?._param_description == null) return null;

            var descriptors = new List<PropertyDescriptor>();
            for (int i = 0; i < inner._param_description.Count; i++)
            {
                GenericCommandParam p = inner._param_description[i];
                // CustomSelector and ConstrainedValues params are not exposed
                // as individual properties.
                if (p == null ||
                    p.type == GenericCommandParam.GenericCommandParamType.ConstrainedValues ||
                    p.type == GenericCommandParam.GenericCommandParamType.CustomSelector) continue;

                // The index is the parameter's position in the inner command, including skipped
                // parameters, so the token slots stay aligned.
                descriptors.Add(new SubCommandParamPropertyDescriptor(inner, p, i, readToken, writeToken));
            }
            return descriptors.ToArray();
        }

        /// <summary>
        /// Reads inner-parameter slot paramIndex of a Multisite command's
        /// current token, without performing full command resolution.
        /// </summary>
        public static string ReadInnerToken(string token, int paramIndex)
        {
            if (string.IsNullOrEmpty(token) || token.IndexOf('#') < 0) return string.Empty;
            var components = token.Split('#');
            // After '#', parameter i lives at slot i+2. For "X#2|1|5|7", inner parameter 1 reads
            // "7".
            var afterHash = components[1].Split('|');
            int idx = paramIndex + PARAM_SLOT_OFFSET;
            return idx < afterHash.Length ? afterHash[idx] : string.Empty;
        }

        /// <summary>
        /// Writes inner-parameter slot paramIndex of a Multisite command's
        /// current token, leaving every other slot untouched.
        /// </summary>
        public static string WriteInnerToken(string token, int paramIndex, string value)
        {
            // A token without '#' is returned unchanged, so writes into a non-Multisite token are
            // ignored.
            if (string.IsNullOrEmpty(token) || token.IndexOf('#') < 0) return token;
            int sepIdx = token.IndexOf('#');
            // The prefix before '#' is copied unchanged; only the one slot after it is replaced.
            string prefix = token.Substring(0, sepIdx);
            var afterHash = new List<string>(token.Substring(sepIdx + 1).Split('|'));
            int idx = paramIndex + PARAM_SLOT_OFFSET;
            while (afterHash.Count <= idx) afterHash.Add(string.Empty);
            afterHash[idx] = value ?? string.Empty;
            return prefix + "#" + string.Join("|", afterHash);
        }

        private static OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> GetSiteCommandDescs(object site)
        {
            if (site == null) return null;
            // The field is read by reflection from the device description, so a missing field, or
            // one of a different type, yields null rather than throwing.
            FieldInfo f = site.GetType().GetField("commandDescs");
            return f?.GetValue(site) as OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>;
        }
    }
}
