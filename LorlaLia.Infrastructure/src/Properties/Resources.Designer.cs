namespace LorlaLia.Infrastructure.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LorlaLia.Infrastructure.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        

        internal static string EventAggregator {
            get {
                return ResourceManager.GetString("EventAggregator", resourceCulture);
            }
        }

        internal static string ImageRepository {
            get {
                return ResourceManager.GetString("ImageRepository", resourceCulture);
            }
        }

        internal static string LocalizationSettings {
            get {
                return ResourceManager.GetString("LocalizationSettings", resourceCulture);
            }
        }

        internal static string SettingsMisc {
            get {
                return ResourceManager.GetString("SettingsMisc", resourceCulture);
            }
        }

        internal static string SettingsOptimizer {
            get {
                return ResourceManager.GetString("SettingsOptimizer", resourceCulture);
            }
        }
    }
}
