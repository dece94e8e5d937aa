namespace LorlaLia.InputItems.Resx {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LorlaLia.InputItems.Resx.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string TestlInputItem_SETTINGS_HEADER {
            get {
                return ResourceManager.GetString("TestlInputItem_SETTINGS_HEADER", resourceCulture);
            }
        }
    }
}
