/*
 * Supplies localized editor titles and component names, each read on demand from this class's
 * embedded resource set through a manager created on first use. Titles use keys that start with
 * editor_ and names use keys that start with name_. There are nine editor_ keys and seven name_
 * keys; intercom and scene have only an editor_ entry. Culture set here changes only this class's
 * lookups.
 */
namespace sysComponents.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayMyHomeEditorTitle {
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is assigned; while it is null, each lookup uses the calling thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayMyHomeEditorTitle() {
        }
        /// <summary>
        /// The first property read creates the manager, and later reads reuse it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The manager searches this class's own assembly for a resource set with this
                    // base name.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayMyHomeEditorTitle", typeof(SysGatewayMyHomeEditorTitle).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        /// A value assigned here stays in effect for every later read from this class, on any
        /// thread, until it is replaced.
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
        /// Each getter runs its own lookup on every call, and a key that is absent from the
        /// resource set yields null, so callers should expect null as well as text.
        /// </summary>
        internal static string editor_alarm {
            get {
                return ResourceManager.GetString("editor_alarm", resourceCulture);
            }
        }
        internal static string editor_automation {
            get {
                return ResourceManager.GetString("editor_automation", resourceCulture);
            }
        }
        internal static string editor_button {
            get {
                return ResourceManager.GetString("editor_button", resourceCulture);
            }
        }
        internal static string editor_heating {
            get {
                return ResourceManager.GetString("editor_heating", resourceCulture);
            }
        }
        internal static string editor_intercom {
            get {
                return ResourceManager.GetString("editor_intercom", resourceCulture);
            }
        }
        internal static string editor_light {
            get {
                return ResourceManager.GetString("editor_light", resourceCulture);
            }
        }
        internal static string editor_load {
            get {
                return ResourceManager.GetString("editor_load", resourceCulture);
            }
        }
        internal static string editor_scene {
            get {
                return ResourceManager.GetString("editor_scene", resourceCulture);
            }
        }
        internal static string editor_sound {
            get {
                return ResourceManager.GetString("editor_sound", resourceCulture);
            }
        }
        /// <summary>
        /// The name_ entries use the same resourceCulture as the editor_ entries, so a title and a
        /// name read after the same Culture assignment come from the same language.
        /// </summary>
        internal static string name_alarm {
            get {
                return ResourceManager.GetString("name_alarm", resourceCulture);
            }
        }
        internal static string name_automation {
            get {
                return ResourceManager.GetString("name_automation", resourceCulture);
            }
        }
        internal static string name_button {
            get {
                return ResourceManager.GetString("name_button", resourceCulture);
            }
        }
        internal static string name_heating {
            get {
                return ResourceManager.GetString("name_heating", resourceCulture);
            }
        }
        internal static string name_light {
            get {
                return ResourceManager.GetString("name_light", resourceCulture);
            }
        }
        internal static string name_load {
            get {
                return ResourceManager.GetString("name_load", resourceCulture);
            }
        }
        /// <summary>
        /// Each lookup is exact: changing a key string here without renaming its resource entry
        /// makes the property return null.
        /// </summary>
        internal static string name_sound {
            get {
                return ResourceManager.GetString("name_sound", resourceCulture);
            }
        }
    }
}
