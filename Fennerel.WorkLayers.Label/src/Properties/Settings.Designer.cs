namespace Fennerel.WorkLayers.Label.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute("Millimeter")]
        public string Label_LengthUnit {
            get {
                return ((string)(this["Label_LengthUnit"]));
            }
            set {
                this["Label_LengthUnit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("mm")]
        public string LengthUnitDisplayName {
            get {
                return ((string)(this["LengthUnitDisplayName"]));
            }
            set {
                this["LengthUnitDisplayName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5.625")]
        public double PrecisionOfAngle {
            get {
                return ((double)(this["PrecisionOfAngle"]));
            }
            set {
                this["PrecisionOfAngle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double PrecisionOfPosition {
            get {
                return ((double)(this["PrecisionOfPosition"]));
            }
            set {
                this["PrecisionOfPosition"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RegInstall.dat")]
        public string RegInstallFileName {
            get {
                return ((string)(this["RegInstallFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/TopService.asmx")]
        public string Fennerel_WorkLayers_Label_cn_drabevia_TopService {
            get {
                return ((string)(this["Fennerel_WorkLayers_Label_cn_drabevia_TopService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/TopService.asmx")]
        public string Fennerel_WorkLayers_Label_com_garrelor_TopService {
            get {
                return ((string)(this["Fennerel_WorkLayers_Label_com_garrelor_TopService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/TopService.asmx")]
        public string Fennerel_WorkLayers_Label_com_misalor_TopService {
            get {
                return ((string)(this["Fennerel_WorkLayers_Label_com_misalor_TopService"]));
            }
        }
    }
}
