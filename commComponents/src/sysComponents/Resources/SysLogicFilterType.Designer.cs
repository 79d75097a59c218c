namespace sysComponents.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SysLogicFilterType
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SysLogicFilterType()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysLogicFilterType", typeof(SysLogicFilterType).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string t__1pass0stop
        {
            get
            {
                return ResourceManager.GetString("t__1pass0stop", resourceCulture);
            }
        }

        internal static string t__1send00send1
        {
            get
            {
                return ResourceManager.GetString("t__1send00send1", resourceCulture);
            }
        }

        internal static string t__1send00stop
        {
            get
            {
                return ResourceManager.GetString("t__1send00stop", resourceCulture);
            }
        }

        internal static string t__1stop0disable
        {
            get
            {
                return ResourceManager.GetString("t__1stop0disable", resourceCulture);
            }
        }

        internal static string t__1stop0pass
        {
            get
            {
                return ResourceManager.GetString("t__1stop0pass", resourceCulture);
            }
        }

        internal static string t__1stop0send1
        {
            get
            {
                return ResourceManager.GetString("t__1stop0send1", resourceCulture);
            }
        }

        internal static string t__1stop0toggle
        {
            get
            {
                return ResourceManager.GetString("t__1stop0toggle", resourceCulture);
            }
        }

        internal static string t__1toggle0stop
        {
            get
            {
                return ResourceManager.GetString("t__1toggle0stop", resourceCulture);
            }
        }

        internal static string t__1toggle0toggle
        {
            get
            {
                return ResourceManager.GetString("t__1toggle0toggle", resourceCulture);
            }
        }

        internal static string t_pass_all
        {
            get
            {
                return ResourceManager.GetString("t_pass_all", resourceCulture);
            }
        }
    }
}
