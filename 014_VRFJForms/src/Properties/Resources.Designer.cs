namespace VRF_J.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VRF_J.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string APP_NAME { get { return ResourceManager.GetString("APP_NAME"); } }
        
        internal static string Series { get { return ResourceManager.GetString("Series"); } }
        
        internal static string Refrigerant { get { return ResourceManager.GetString("Refrigerant"); } }
        
        internal static string Indoor_TCCapa { get { return ResourceManager.GetString("Indoor_TCCapa"); } }
        
        internal static string Indoor_HCCapa { get { return ResourceManager.GetString("Indoor_HCCapa"); } }
        
        internal static string Outdoor_TCCapa { get { return ResourceManager.GetString("Outdoor_TCCapa"); } }
        
        internal static string Outdoor_HCCapa { get { return ResourceManager.GetString("Outdoor_HCCapa"); } }
    }
}
