namespace Fennerel.WorkLayers.Label.com.garrelor {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/")]
    public class DeliveryTime : TopObject {
        
        private string delivery_timeField;
        
        private string delivery_time_typeField;
        
        private string need_delivery_timeField;

        public string delivery_time {
            get {
                return this.delivery_timeField;
            }
            set {
                this.delivery_timeField = value;
            }
        }
        
        public string delivery_time_type {
            get {
                return this.delivery_time_typeField;
            }
            set {
                this.delivery_time_typeField = value;
            }
        }
        
        public string need_delivery_time {
            get {
                return this.need_delivery_timeField;
            }
            set {
                this.need_delivery_timeField = value;
            }
        }
    }
}
