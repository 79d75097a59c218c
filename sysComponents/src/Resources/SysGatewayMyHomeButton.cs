/*
 * Serves the localized text for a button component as static string properties, each reading one
 * named entry from an embedded resource set. Every property goes through the ResourceManager
 * getter, which builds the manager on first use and keeps it. Each lookup passes the class's own
 * resourceCulture, so the last value assigned to Culture applies to all later reads from this
 * class. Most entries come in threes: a base key, then the same key ending in "Cat", then the same
 * key ending in "Description".
 */
namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayMyHomeButton {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs; after that it keeps the same
        /// manager, because nothing here ever resets it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// While this is null, ResourceManager.GetString uses the calling thread's
        /// CurrentUICulture, so unset strings follow the UI language of whichever thread reads
        /// them.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// Every member is static, so an instance holds no state and is not needed to read any
        /// string.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayMyHomeButton() {
        }
        /// <summary>
        /// Every string property below calls this getter, so the resource set is located once for
        /// the class and not once per string.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the qualified name of the embedded resource in this
                    // class's assembly. If it does not match, each property below throws
                    // MissingManifestResourceException on read instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayMyHomeButton", typeof(SysGatewayMyHomeButton).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        /// Static and private to this class: the other resource classes keep their own culture
        /// field, so setting it here does not change their language.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Assigning a specific culture such as it-IT makes lookups try it-IT first, then its
            // parent it, then the neutral resources; assigning null restores the CurrentUICulture
            // fallback.
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// The base, Cat and Description entries are looked up separately, so a missing Cat or
        /// Description entry returns null even when the base entry resolves.
        /// </summary>
        internal static string automation_point_PL {
            get {
                return ResourceManager.GetString("automation_point_PL", resourceCulture);
            }
        }
        internal static string automation_point_PLCat {
            get {
                return ResourceManager.GetString("automation_point_PLCat", resourceCulture);
            }
        }
        internal static string automation_point_PLDescription {
            get {
                return ResourceManager.GetString("automation_point_PLDescription", resourceCulture);
            }
        }
        internal static string automationCommandType {
            get {
                return ResourceManager.GetString("automationCommandType", resourceCulture);
            }
        }
        internal static string automationCommandTypeCat {
            get {
                return ResourceManager.GetString("automationCommandTypeCat", resourceCulture);
            }
        }
        internal static string automationCommandTypeDescription {
            get {
                return ResourceManager.GetString("automationCommandTypeDescription", resourceCulture);
            }
        }
        internal static string buttonType {
            get {
                return ResourceManager.GetString("buttonType", resourceCulture);
            }
        }
        internal static string buttonTypeCat {
            get {
                return ResourceManager.GetString("buttonTypeCat", resourceCulture);
            }
        }
        internal static string buttonTypeDescription {
            get {
                return ResourceManager.GetString("buttonTypeDescription", resourceCulture);
            }
        }
        /// <summary>
        /// The key is a literal string that matches the property name. Renaming the property leaves
        /// the key as it is, but editing the key without renaming the resource entry makes the
        /// getter return null.
        /// </summary>
        internal static string group_G {
            get {
                return ResourceManager.GetString("group_G", resourceCulture);
            }
        }
        internal static string group_GCat {
            get {
                return ResourceManager.GetString("group_GCat", resourceCulture);
            }
        }
        internal static string group_GDescription {
            get {
                return ResourceManager.GetString("group_GDescription", resourceCulture);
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
        internal static string light_point_PL {
            get {
                return ResourceManager.GetString("light_point_PL", resourceCulture);
            }
        }
        internal static string light_point_PLCat {
            get {
                return ResourceManager.GetString("light_point_PLCat", resourceCulture);
            }
        }
        internal static string light_point_PLDescription {
            get {
                return ResourceManager.GetString("light_point_PLDescription", resourceCulture);
            }
        }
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
        /// Other resource classes use the same key names, but each one reads its own resource set,
        /// so the text behind these keys can differ from class to class.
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
        /// Keys are matched case-sensitively unless IgnoreCase is set on the manager, so
        /// PL_for_room and pl_for_room would be separate entries.
        /// </summary>
        internal static string PL_for_room {
            get {
                return ResourceManager.GetString("PL_for_room", resourceCulture);
            }
        }
        internal static string PL_for_roomCat {
            get {
                return ResourceManager.GetString("PL_for_roomCat", resourceCulture);
            }
        }
        internal static string PL_for_roomDescription {
            get {
                return ResourceManager.GetString("PL_for_roomDescription", resourceCulture);
            }
        }
        internal static string room_A {
            get {
                return ResourceManager.GetString("room_A", resourceCulture);
            }
        }
        internal static string room_ACat {
            get {
                return ResourceManager.GetString("room_ACat", resourceCulture);
            }
        }
        internal static string room_ADescription {
            get {
                return ResourceManager.GetString("room_ADescription", resourceCulture);
            }
        }
        /// <summary>
        /// Like every property here, this runs a new lookup on each access; a caller that needs the
        /// value repeatedly can keep the returned string.
        /// </summary>
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }
}
