namespace NetworkModel.Nodes.Timer.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class DateConverterViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Timer.Resources.DateConverterViewModel", typeof(DateConverterViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Day.
        /// </summary>
        internal static string output_day_label {
            get {
                return ResourceManager.GetString("output_day_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Day of the week.
        /// </summary>
        internal static string output_day_of_the_week_label {
            get {
                return ResourceManager.GetString("output_day_of_the_week_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Month.
        /// </summary>
        internal static string output_month_label {
            get {
                return ResourceManager.GetString("output_month_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Year.
        /// </summary>
        internal static string output_year_label {
            get {
                return ResourceManager.GetString("output_year_label", resourceCulture);
            }
        }
    }
}
