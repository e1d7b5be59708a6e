using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class ItemcatsGetRequest
    {
        private string cidsField;

        private string fieldsField;

        private long? parentCidField;

        public string Cids
        {
            get
            {
                return this.cidsField;
            }
            set
            {
                this.cidsField = value;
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

        [XmlElement(IsNullable = true)]
        public long? ParentCid
        {
            get
            {
                return this.parentCidField;
            }
            set
            {
                this.parentCidField = value;
            }
        }
    }
}
