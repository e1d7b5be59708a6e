#pragma warning disable 1591

namespace Fennerel.WorkLayers.Label.com.garrelor {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class LogisticsPartner : TopObject {
        
        private CarriageDetail carriageField;
        
        private string cover_remarkField;
        
        private PartnerDetail partnerField;
        
        private string uncover_remarkField;
        
        public CarriageDetail carriage {
            get {
                return this.carriageField;
            }
            set {
                this.carriageField = value;
            }
        }
        
        public string cover_remark {
            get {
                return this.cover_remarkField;
            }
            set {
                this.cover_remarkField = value;
            }
        }
        
        public PartnerDetail partner {
            get {
                return this.partnerField;
            }
            set {
                this.partnerField = value;
            }
        }
        
        public string uncover_remark {
            get {
                return this.uncover_remarkField;
            }
            set {
                this.uncover_remarkField = value;
            }
        }
    }
}

#pragma warning restore 1591
