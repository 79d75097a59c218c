namespace ProjectManager.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Este código se generó automáticamente mediante StronglyTypedResourceBuilder
    // clase mediante una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CloudProjectLanguages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CloudProjectLanguages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ProjectManager.Resources.CloudProjectLanguages", typeof(CloudProjectLanguages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        ///   Looks up a localized string similar to Download Completed.
        /// </summary>
        internal static string captionDownloadCompleted {
            get {
                return ResourceManager.GetString("captionDownloadCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Error.
        /// </summary>
        internal static string captionDownloadError {
            get {
                return ResourceManager.GetString("captionDownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Failed.
        /// </summary>
        internal static string captionDownloadFailed {
            get {
                return ResourceManager.GetString("captionDownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Loading Error.
        /// </summary>
        internal static string captionProjectLoadingError {
            get {
                return ResourceManager.GetString("captionProjectLoadingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing Project Name.
        /// </summary>
        internal static string captionProjectNameMissing {
            get {
                return ResourceManager.GetString("captionProjectNameMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Not Found.
        /// </summary>
        internal static string captionProjectNotFound {
            get {
                return ResourceManager.GetString("captionProjectNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to Open Project.
        /// </summary>
        internal static string captionProjectOpenFailed {
            get {
                return ResourceManager.GetString("captionProjectOpenFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The resource has been downloaded and installed..
        /// </summary>
        internal static string messageDownloadCompleted {
            get {
                return ResourceManager.GetString("messageDownloadCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while trying to download selected content..
        /// </summary>
        internal static string messageDownloadError {
            get {
                return ResourceManager.GetString("messageDownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while trying to download selected content. Please check your Internet connection and try again..
        /// </summary>
        internal static string messageDownloadFailed {
            get {
                return ResourceManager.GetString("messageDownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while loading project.
        /// </summary>
        internal static string messageProjectLoadingError {
            get {
                return ResourceManager.GetString("messageProjectLoadingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter the project name or scan URL code..
        /// </summary>
        internal static string messageProjectNameMissing {
            get {
                return ResourceManager.GetString("messageProjectNameMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The project could not be found. Please check the project name and try again..
        /// </summary>
        internal static string messageProjectNotFound {
            get {
                return ResourceManager.GetString("messageProjectNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting to download service...
        /// </summary>
        internal static string statusConnecting {
            get {
                return ResourceManager.GetString("statusConnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download cancelled.
        /// </summary>
        internal static string statusDownloadCancelled {
            get {
                return ResourceManager.GetString("statusDownloadCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading...
        /// </summary>
        internal static string statusDownloading {
            get {
                return ResourceManager.GetString("statusDownloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting download...
        /// </summary>
        internal static string statusDownloadStarted {
            get {
                return ResourceManager.GetString("statusDownloadStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string statusError {
            get {
                return ResourceManager.GetString("statusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Name not found. Please try again.
        /// </summary>
        internal static string statusProjectNameNotFound {
            get {
                return ResourceManager.GetString("statusProjectNameNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        internal static string statusReady {
            get {
                return ResourceManager.GetString("statusReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refreshing...
        /// </summary>
        internal static string statusRefreshing {
            get {
                return ResourceManager.GetString("statusRefreshing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download completed successfully..
        /// </summary>
        internal static string statusSuccess {
            get {
                return ResourceManager.GetString("statusSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A newer ralbeNix version is available. This requires to update welvaVan. The newer version can be recognized by a leading asterisk in the ralbeNix version number..
        /// </summary>
        internal static string statusUpdate {
            get {
                return ResourceManager.GetString("statusUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating...
        /// </summary>
        internal static string statusUpdating {
            get {
                return ResourceManager.GetString("statusUpdating", resourceCulture);
            }
        }
    }
}
