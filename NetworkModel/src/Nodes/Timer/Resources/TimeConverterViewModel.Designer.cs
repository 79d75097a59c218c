namespace NetworkModel.Nodes.Timer.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class TimeConverterViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModel.Nodes.Timer.Resources.TimeConverterViewModel", typeof(TimeConverterViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hour.
        /// </summary>
        internal static string output_hour_label {
            get {
                return ResourceManager.GetString("output_hour_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minute.
        /// </summary>
        internal static string output_minute_label {
            get {
                return ResourceManager.GetString("output_minute_label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Second.
        /// </summary>
        internal static string output_second_label {
            get {
                return ResourceManager.GetString("output_second_label", resourceCulture);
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
    }
}
