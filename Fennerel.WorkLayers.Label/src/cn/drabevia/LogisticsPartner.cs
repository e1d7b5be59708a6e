namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tradeservice.example/")]
    public class LogisticsPartner : TopObject {
        
        private CarriageDetail carriageField;
        
        private string cover_remarkField;
        
        private PartnerDetail partnerField;
        
        private string uncover_remarkField;

        /// <remarks/>
        public CarriageDetail carriage {
            get {
                return this.carriageField;
            }
            set {
                this.carriageField = value;
            }
        }

        /// <remarks/>
        public string cover_remark {
            get {
                return this.cover_remarkField;
            }
            set {
                this.cover_remarkField = value;
            }
        }

        /// <remarks/>
        public PartnerDetail partner {
            get {
                return this.partnerField;
            }
            set {
                this.partnerField = value;
            }
        }

        /// <remarks/>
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
