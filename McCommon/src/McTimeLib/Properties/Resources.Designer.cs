namespace McTimeLib.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("McTimeLib.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string HTTPCL_AUTH_ERROR
        {
            get
            {
                return ResourceManager.GetString("HTTPCL_AUTH_ERROR", resourceCulture);
            }
        }

        internal static string HTTPCL_DATA_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("HTTPCL_DATA_NOT_EXIST", resourceCulture);
            }
        }

        internal static string HTTPCL_FATAL_ERROR
        {
            get
            {
                return ResourceManager.GetString("HTTPCL_FATAL_ERROR", resourceCulture);
            }
        }

        internal static string HTTPCL_SERVER_ERROR
        {
            get
            {
                return ResourceManager.GetString("HTTPCL_SERVER_ERROR", resourceCulture);
            }
        }

        internal static string HTTPCL_TELG_ERROR
        {
            get
            {
                return ResourceManager.GetString("HTTPCL_TELG_ERROR", resourceCulture);
            }
        }
    }
}
