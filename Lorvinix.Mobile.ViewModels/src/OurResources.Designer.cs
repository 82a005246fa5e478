#pragma warning disable 1591

namespace Lorvinix.Mobile.ViewModels {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class OurResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OurResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvinix.Mobile.ViewModels.OurResources", global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(OurResources)).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string BrowserLoadingTitle {
            get {
                return ResourceManager.GetString("BrowserLoadingTitle", resourceCulture);
            }
        }
        
        public static string GenericCancelCaption {
            get {
                return ResourceManager.GetString("GenericCancelCaption", resourceCulture);
            }
        }
        
        public static string GenericCreateCaption {
            get {
                return ResourceManager.GetString("GenericCreateCaption", resourceCulture);
            }
        }
        
        public static string GenericDoneCaption {
            get {
                return ResourceManager.GetString("GenericDoneCaption", resourceCulture);
            }
        }
        
        public static string GenericNextCaption {
            get {
                return ResourceManager.GetString("GenericNextCaption", resourceCulture);
            }
        }
        
        public static string GenericNoCaption {
            get {
                return ResourceManager.GetString("GenericNoCaption", resourceCulture);
            }
        }
        
        public static string GenericOnOffCaption_Off {
            get {
                return ResourceManager.GetString("GenericOnOffCaption_Off", resourceCulture);
            }
        }
        
        public static string GenericOnOffCaption_On {
            get {
                return ResourceManager.GetString("GenericOnOffCaption_On", resourceCulture);
            }
        }
        
        public static string GenericPreviousCaption {
            get {
                return ResourceManager.GetString("GenericPreviousCaption", resourceCulture);
            }
        }
        
        public static string GenericRefreshCaption {
            get {
                return ResourceManager.GetString("GenericRefreshCaption", resourceCulture);
            }
        }
        
        public static string GenericRetryCaption {
            get {
                return ResourceManager.GetString("GenericRetryCaption", resourceCulture);
            }
        }
        
        public static string GenericYesCaption {
            get {
                return ResourceManager.GetString("GenericYesCaption", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
