/*
 * Serves the localized text for a light component as static string properties, each reading one
 * named entry from this class's embedded resource set. A ResourceManager is created on the first
 * access and then reused for every lookup. Each getter passes the shared resourceCulture, so a
 * Culture assignment changes the language of all later reads from this class but not from the
 * other resource classes. Most keys come in triplets: a base key, then the same key ending in
 * "Cat", then the same key ending in "Description". The object_ and default_name keys stand alone.
 */
namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayMyHomeLight {
        /// <summary>
        /// Null until the ResourceManager getter first runs; it is never reset afterwards, so every
        /// later lookup uses the same manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// While this is null, GetString uses the reading thread's CurrentUICulture, so two threads
        /// with different UI cultures can get different text from the same property.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayMyHomeLight() {
        }
        /// <summary>
        /// Every string property calls this getter first, so the first read of any string also pays
        /// the cost of creating the manager.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to match the qualified name of the embedded resource in
                    // this class's assembly; if it does not, every getter throws
                    // MissingManifestResourceException when it is read.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayMyHomeLight", typeof(SysGatewayMyHomeLight).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        /// Assigning a specific culture such as it-IT makes lookups try it-IT, then its parent it,
        /// then the neutral resources; assigning null restores the thread-based fallback.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// The base, Cat and Description lookups are independent, so a missing companion entry
        /// returns null while the base entry still resolves.
        /// </summary>
        internal static string group {
            get {
                return ResourceManager.GetString("group", resourceCulture);
            }
        }
        internal static string groupCat {
            get {
                return ResourceManager.GetString("groupCat", resourceCulture);
            }
        }
        internal static string groupDescription {
            get {
                return ResourceManager.GetString("groupDescription", resourceCulture);
            }
        }
        internal static string interf {
            get {
                return ResourceManager.GetString("interf", resourceCulture);
            }
        }
        internal static string interfCat {
            get {
                return ResourceManager.GetString("interfCat", resourceCulture);
            }
        }
        internal static string interfDescription {
            get {
                return ResourceManager.GetString("interfDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Keys are literal strings that match the property names and are compared case-sensitively
        /// unless IgnoreCase is set on the manager; renaming a property leaves its key unchanged.
        /// </summary>
        internal static string knx_dimm_group {
            get {
                return ResourceManager.GetString("knx_dimm_group", resourceCulture);
            }
        }
        internal static string knx_dimm_groupCat {
            get {
                return ResourceManager.GetString("knx_dimm_groupCat", resourceCulture);
            }
        }
        internal static string knx_dimm_groupDescription {
            get {
                return ResourceManager.GetString("knx_dimm_groupDescription", resourceCulture);
            }
        }
        /// <summary>
        /// A key absent from the resource set yields null rather than an exception, so code that
        /// displays this text has to handle null.
        /// </summary>
        internal static string knx_on_off_fb_group {
            get {
                return ResourceManager.GetString("knx_on_off_fb_group", resourceCulture);
            }
        }
        internal static string knx_on_off_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupCat", resourceCulture);
            }
        }
        internal static string knx_on_off_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_fb_groupDescription", resourceCulture);
            }
        }
        internal static string knx_on_off_group {
            get {
                return ResourceManager.GetString("knx_on_off_group", resourceCulture);
            }
        }
        internal static string knx_on_off_groupCat {
            get {
                return ResourceManager.GetString("knx_on_off_groupCat", resourceCulture);
            }
        }
        internal static string knx_on_off_groupDescription {
            get {
                return ResourceManager.GetString("knx_on_off_groupDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Each access performs a new lookup; nothing is cached per property, so a caller that
        /// needs the value often can keep the returned string.
        /// </summary>
        internal static string knx_value_fb_group {
            get {
                return ResourceManager.GetString("knx_value_fb_group", resourceCulture);
            }
        }
        internal static string knx_value_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_value_fb_groupCat", resourceCulture);
            }
        }
        internal static string knx_value_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_fb_groupDescription", resourceCulture);
            }
        }
        internal static string knx_value_group {
            get {
                return ResourceManager.GetString("knx_value_group", resourceCulture);
            }
        }
        internal static string knx_value_groupCat {
            get {
                return ResourceManager.GetString("knx_value_groupCat", resourceCulture);
            }
        }
        internal static string knx_value_groupDescription {
            get {
                return ResourceManager.GetString("knx_value_groupDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Like every other triplet, these three entries are read with the same resourceCulture, so
        /// after one Culture assignment they come from the same language.
        /// </summary>
        internal static string light_point {
            get {
                return ResourceManager.GetString("light_point", resourceCulture);
            }
        }
        internal static string light_pointCat {
            get {
                return ResourceManager.GetString("light_pointCat", resourceCulture);
            }
        }
        internal static string light_pointDescription {
            get {
                return ResourceManager.GetString("light_pointDescription", resourceCulture);
            }
        }
        internal static string light_type {
            get {
                return ResourceManager.GetString("light_type", resourceCulture);
            }
        }
        internal static string light_typeCat {
            get {
                return ResourceManager.GetString("light_typeCat", resourceCulture);
            }
        }
        internal static string light_typeDescription {
            get {
                return ResourceManager.GetString("light_typeDescription", resourceCulture);
            }
        }
        /// <summary>
        /// lightCommandType also appears in the button class, but each class reads its own resource
        /// set, so the two can hold different text.
        /// </summary>
        internal static string lightCommandType {
            get {
                return ResourceManager.GetString("lightCommandType", resourceCulture);
            }
        }
        internal static string lightCommandTypeCat {
            get {
                return ResourceManager.GetString("lightCommandTypeCat", resourceCulture);
            }
        }
        internal static string lightCommandTypeDescription {
            get {
                return ResourceManager.GetString("lightCommandTypeDescription", resourceCulture);
            }
        }
        /// <summary>
        /// The heating and button classes use the same name keys, and each class resolves them
        /// against its own resources and its own culture field.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        /// <summary>
        /// Unlike the object_ and default_name keys, room has Cat and Description companions that
        /// are looked up separately.
        /// </summary>
        internal static string room {
            get {
                return ResourceManager.GetString("room", resourceCulture);
            }
        }
        internal static string roomCat {
            get {
                return ResourceManager.GetString("roomCat", resourceCulture);
            }
        }
        internal static string roomDescription {
            get {
                return ResourceManager.GetString("roomDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Renaming the resource entry without editing this key, or the reverse, makes this group
        /// of getters return null.
        /// </summary>
        internal static string use_gateway {
            get {
                return ResourceManager.GetString("use_gateway", resourceCulture);
            }
        }
        internal static string use_gatewayCat {
            get {
                return ResourceManager.GetString("use_gatewayCat", resourceCulture);
            }
        }
        internal static string use_gatewayDescription {
            get {
                return ResourceManager.GetString("use_gatewayDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Stands alone without Cat or Description entries and is resolved through the same culture
        /// fallback as the rest of the class.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}
