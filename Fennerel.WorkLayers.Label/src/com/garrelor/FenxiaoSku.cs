namespace Fennerel.WorkLayers.Label.com.garrelor {
    using System.Xml.Serialization;
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/")]
    public class FenxiaoSku : TopObject {
        
        private string cost_priceField;
        
        private string dealer_cost_priceField;
        
        private long idField;
        
        private string nameField;
        
        private string outer_idField;
        
        private string propertiesField;
        
        private long quantityField;
        
        private long quota_quantityField;
        
        private long reserved_quantityField;
        
        private long scitem_idField;
        
        private string standard_priceField;
        
        public string cost_price {
            get {
                return this.cost_priceField;
            }
            set {
                this.cost_priceField = value;
            }
        }

        public string dealer_cost_price {
            get {
                return this.dealer_cost_priceField;
            }
            set {
                this.dealer_cost_priceField = value;
            }
        }
        
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string outer_id {
            get {
                return this.outer_idField;
            }
            set {
                this.outer_idField = value;
            }
        }
        
        public string properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        public long quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public long quota_quantity {
            get {
                return this.quota_quantityField;
            }
            set {
                this.quota_quantityField = value;
            }
        }
        
        public long reserved_quantity {
            get {
                return this.reserved_quantityField;
            }
            set {
                this.reserved_quantityField = value;
            }
        }
        
        public long scitem_id {
            get {
                return this.scitem_idField;
            }
            set {
                this.scitem_idField = value;
            }
        }
        
        public string standard_price {
            get {
                return this.standard_priceField;
            }
            set {
                this.standard_priceField = value;
            }
        }
    }
}
