namespace Vellaza.Pelnonix.Utilities.Properties {
    
    
    /// <summary>
    /// The primary action-button theme that the splash copies from the system configuration and saves.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#1C61A1")]
        public string primary_actionbutton_back_color {
            get {
                return ((string)(this["primary_actionbutton_back_color"]));
            }
            set {
                this["primary_actionbutton_back_color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#FFFFFF")]
        public string primary_actionbutton_fore_color {
            get {
                return ((string)(this["primary_actionbutton_fore_color"]));
            }
            set {
                this["primary_actionbutton_fore_color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 9pt")]
        public string primary_actionbutton_font {
            get {
                return ((string)(this["primary_actionbutton_font"]));
            }
            set {
                this["primary_actionbutton_font"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#1C61A1")]
        public string primary_actionbutton_border_color {
            get {
                return ((string)(this["primary_actionbutton_border_color"]));
            }
            set {
                this["primary_actionbutton_border_color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string primary_actionbutton_border_size {
            get {
                return ((string)(this["primary_actionbutton_border_size"]));
            }
            set {
                this["primary_actionbutton_border_size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public string primary_actionbutton_border_radius {
            get {
                return ((string)(this["primary_actionbutton_border_radius"]));
            }
            set {
                this["primary_actionbutton_border_radius"] = value;
            }
        }
    }
}
