/*
 * Serves the localized text for a heating component as static string properties, each reading one
 * named entry from this class's embedded resource set. Reads go through a ResourceManager that is
 * built on the first access and then reused. Each lookup passes the class-wide resourceCulture, so
 * whatever Culture was last assigned applies to every later read in this class. Most keys come as
 * triplets: a base key, then the same key ending in "Cat", then the same key ending in
 * "Description". The object_ and default_name keys stand alone.
 */
namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayMyHomeHeating {
        /// <summary>
        /// Null until the first read of ResourceManager; after that it holds the same manager for
        /// the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// This culture is separate from the culture fields of the other resource classes, so
        /// changing the heating language leaves the light and button text as it was.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayMyHomeHeating() {
        }
        /// <summary>
        /// Every string getter depends on this property, so the first string read from the class
        /// also creates the manager.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This base name must equal the qualified name of the embedded resource in
                    // this class's assembly; if the two differ, each getter throws
                    // MissingManifestResourceException rather than returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayMyHomeHeating", typeof(SysGatewayMyHomeHeating).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        /// Null means "use the current UI culture of the reading thread"; a non-null value fixes
        /// the language for the whole class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Set a specific culture such as it-IT and lookups try it-IT, then it, then the
            // neutral resources; set null to go back to the thread's CurrentUICulture.
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// The base, Cat and Description lookups are independent, so any one of them can return
        /// null while the others still return text.
        /// </summary>
        internal static string central_unit {
            get {
                return ResourceManager.GetString("central_unit", resourceCulture);
            }
        }
        internal static string central_unitCat {
            get {
                return ResourceManager.GetString("central_unitCat", resourceCulture);
            }
        }
        internal static string central_unitDescription {
            get {
                return ResourceManager.GetString("central_unitDescription", resourceCulture);
            }
        }
        internal static string heatLoadType {
            get {
                return ResourceManager.GetString("heatLoadType", resourceCulture);
            }
        }
        internal static string heatLoadTypeCat {
            get {
                return ResourceManager.GetString("heatLoadTypeCat", resourceCulture);
            }
        }
        internal static string heatLoadTypeDescrition {
            get {
                return ResourceManager.GetString("heatLoadTypeDescrition", resourceCulture);
            }
        }
        internal static string heatModeType {
            get {
                return ResourceManager.GetString("heatModeType", resourceCulture);
            }
        }
        internal static string heatModeTypeCat {
            get {
                return ResourceManager.GetString("heatModeTypeCat", resourceCulture);
            }
        }
        internal static string heatModeTypeDescription {
            get {
                return ResourceManager.GetString("heatModeTypeDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Each key string is a literal copy of the property name; renaming a property does not
        /// rename its key, and keys are matched case-sensitively unless IgnoreCase is set on the
        /// manager.
        /// </summary>
        internal static string knx_actual_temp_group {
            get {
                return ResourceManager.GetString("knx_actual_temp_group", resourceCulture);
            }
        }
        internal static string knx_actual_temp_groupCat {
            get {
                return ResourceManager.GetString("knx_actual_temp_groupCat", resourceCulture);
            }
        }
        internal static string knx_actual_temp_groupDescription {
            get {
                return ResourceManager.GetString("knx_actual_temp_groupDescription", resourceCulture);
            }
        }
        /// <summary>
        /// A key that is absent from the resource set makes its getter return null instead of
        /// throwing, so calling code has to tolerate null text.
        /// </summary>
        internal static string knx_modality_fb_group {
            get {
                return ResourceManager.GetString("knx_modality_fb_group", resourceCulture);
            }
        }
        internal static string knx_modality_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_modality_fb_groupCat", resourceCulture);
            }
        }
        internal static string knx_modality_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_modality_fb_groupDescription", resourceCulture);
            }
        }
        internal static string knx_modality_group {
            get {
                return ResourceManager.GetString("knx_modality_group", resourceCulture);
            }
        }
        internal static string knx_modality_groupCat {
            get {
                return ResourceManager.GetString("knx_modality_groupCat", resourceCulture);
            }
        }
        internal static string knx_modality_groupDescription {
            get {
                return ResourceManager.GetString("knx_modality_groupDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Each read performs a new lookup, and nothing is cached per property; a caller that reads
        /// the same text many times can keep the returned string.
        /// </summary>
        internal static string knx_setpoint_temp_fb_group {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_group", resourceCulture);
            }
        }
        internal static string knx_setpoint_temp_fb_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_groupCat", resourceCulture);
            }
        }
        internal static string knx_setpoint_temp_fb_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_fb_groupDescription", resourceCulture);
            }
        }
        internal static string knx_setpoint_temp_group {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_group", resourceCulture);
            }
        }
        internal static string knx_setpoint_temp_groupCat {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_groupCat", resourceCulture);
            }
        }
        internal static string knx_setpoint_temp_groupDescription {
            get {
                return ResourceManager.GetString("knx_setpoint_temp_groupDescription", resourceCulture);
            }
        }
        /// <summary>
        /// The light and button classes use the same key names, but each class reads its own
        /// resource set, so the text for name can differ between them.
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
        /// <summary>
        /// Unlike the triplets around them, these three keys have no Cat or Description companions.
        /// </summary>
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
        /// Like the other triplets, probes, probesCat and probesDescription are read with the same
        /// culture, so all three come from one language after a given Culture assignment.
        /// </summary>
        internal static string probes {
            get {
                return ResourceManager.GetString("probes", resourceCulture);
            }
        }
        internal static string probesCat {
            get {
                return ResourceManager.GetString("probesCat", resourceCulture);
            }
        }
        internal static string probesDescription {
            get {
                return ResourceManager.GetString("probesDescription", resourceCulture);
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
        internal static string zone {
            get {
                return ResourceManager.GetString("zone", resourceCulture);
            }
        }
        internal static string zoneCat {
            get {
                return ResourceManager.GetString("zoneCat", resourceCulture);
            }
        }
        internal static string zoneDescription {
            get {
                return ResourceManager.GetString("zoneDescription", resourceCulture);
            }
        }
        /// <summary>
        /// Stands alone without Cat or Description entries and is resolved through the same culture
        /// fallback as every other key.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}
