namespace PriroTia
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class GenRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal GenRes()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PriroTia.GenRes", typeof(GenRes).Assembly);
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

        internal static string CUSTOMER_NOT_REGISTERED_TEXT
        {
            get
            {
                return ResourceManager.GetString("CUSTOMER_NOT_REGISTERED_TEXT", resourceCulture);
            }
        }

        internal static string DIFFERENT_MACHINE_USAGE_TEXT
        {
            get
            {
                return ResourceManager.GetString("DIFFERENT_MACHINE_USAGE_TEXT", resourceCulture);
            }
        }

        internal static string INVALID_CUSTOMER_TEXT
        {
            get
            {
                return ResourceManager.GetString("INVALID_CUSTOMER_TEXT", resourceCulture);
            }
        }

        internal static string INVALID_PRODUCT_LICENSE_TEXT
        {
            get
            {
                return ResourceManager.GetString("INVALID_PRODUCT_LICENSE_TEXT", resourceCulture);
            }
        }

        internal static string LICENSE_EXPIRED_APP_DENY
        {
            get
            {
                return ResourceManager.GetString("LICENSE_EXPIRED_APP_DENY", resourceCulture);
            }
        }

        internal static global::System.Drawing.Icon main
        {
            get
            {
                object obj = ResourceManager.GetObject("main", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static byte[] mvzpermelevated
        {
            get
            {
                object obj = ResourceManager.GetObject("mvzpermelevated", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string NOT_LICENSED_BUT_HAS_WAITING_PAYMENT
        {
            get
            {
                return ResourceManager.GetString("NOT_LICENSED_BUT_HAS_WAITING_PAYMENT", resourceCulture);
            }
        }

        internal static string NOT_LICENSED_MESSAGE_TEXT
        {
            get
            {
                return ResourceManager.GetString("NOT_LICENSED_MESSAGE_TEXT", resourceCulture);
            }
        }

        internal static string PRODUCT_LICENSE_EXPIRED_TEXT
        {
            get
            {
                return ResourceManager.GetString("PRODUCT_LICENSE_EXPIRED_TEXT", resourceCulture);
            }
        }

        internal static string TRIAL_VERSION_EXPIRED_TEXT
        {
            get
            {
                return ResourceManager.GetString("TRIAL_VERSION_EXPIRED_TEXT", resourceCulture);
            }
        }
    }
}
