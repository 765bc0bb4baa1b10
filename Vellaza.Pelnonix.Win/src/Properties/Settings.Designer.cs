namespace Vellaza.Pelnonix.Win.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isShowDialog {
            get {
                return ((bool)(this["isShowDialog"]));
            }
            set {
                this["isShowDialog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool notificationBell {
            get {
                return ((bool)(this["notificationBell"]));
            }
            set {
                this["notificationBell"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db-server.example\\PELNONIX_BANNER, 2222;Initial Catalog=pelnonixVellaza_db;user id=" +
            "YOUR_USER; password=YOUR_PASSWORD")]
        public string qiVellaza_dbConnectionString {
            get {
                return ((string)(this["qiVellaza_dbConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db-server.example\\PELNONIX_BANNER, 2222;Initial Catalog=pelnonixVellazaLog_db;user" +
            " id=YOUR_USER; password=YOUR_PASSWORD")]
        public string qiVellazaLog_dbConnectionString {
            get {
                return ((string)(this["qiVellazaLog_dbConnectionString"]));
            }
        }
    }
}
