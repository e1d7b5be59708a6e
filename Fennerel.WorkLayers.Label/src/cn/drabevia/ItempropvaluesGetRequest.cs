using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class ItempropvaluesGetRequest
    {
        private string attrKeysField;

        private long? cidField;

        private string fieldsField;

        private string pvsField;

        private long? typeField;

        public string AttrKeys
        {
            get
            {
                return this.attrKeysField;
            }
            set
            {
                this.attrKeysField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? Cid
        {
            get
            {
                return this.cidField;
            }
            set
            {
                this.cidField = value;
            }
        }

        public string Fields
        {
            get
            {
                return this.fieldsField;
            }
            set
            {
                this.fieldsField = value;
            }
        }

        public string Pvs
        {
            get
            {
                return this.pvsField;
            }
            set
            {
                this.pvsField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }
}
