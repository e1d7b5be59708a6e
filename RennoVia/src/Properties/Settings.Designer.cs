namespace RennoVia.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.25")]
        public double PropertyForm_AutoHidePortion {
            get {
                return ((double)(this["PropertyForm_AutoHidePortion"]));
            }
            set {
                this["PropertyForm_AutoHidePortion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.25")]
        public double ElementsToolForm_AutoHidePortion {
            get {
                return ((double)(this["ElementsToolForm_AutoHidePortion"]));
            }
            set {
                this["ElementsToolForm_AutoHidePortion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.25")]
        public double BarcodeToolForm_AutoHidePortion {
            get {
                return ((double)(this["BarcodeToolForm_AutoHidePortion"]));
            }
            set {
                this["BarcodeToolForm_AutoHidePortion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBoxBindingName_Checked {
            get {
                return ((bool)(this["checkBoxBindingName_Checked"]));
            }
            set {
                this["checkBoxBindingName_Checked"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBoxDataSourceName_Checked {
            get {
                return ((bool)(this["checkBoxDataSourceName_Checked"]));
            }
            set {
                this["checkBoxDataSourceName_Checked"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BindDataSource")]
        public string DataSourceBindingForm_BindingOption {
            get {
                return ((string)(this["DataSourceBindingForm_BindingOption"]));
            }
            set {
                this["DataSourceBindingForm_BindingOption"] = value;
            }
        }
    }
}
