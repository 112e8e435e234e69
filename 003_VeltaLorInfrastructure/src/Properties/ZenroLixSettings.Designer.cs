namespace VeltaLor.Infrastructure.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    public sealed partial class ZenroLixSettings : global::System.Configuration.ApplicationSettingsBase {

        private static ZenroLixSettings defaultInstance = ((ZenroLixSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ZenroLixSettings())));
        
        public static ZenroLixSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public string RowHeight {
            get {
                return ((string)(this["RowHeight"]));
            }
        }
    }
}
