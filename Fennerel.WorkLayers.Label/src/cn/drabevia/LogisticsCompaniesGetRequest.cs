using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class LogisticsCompaniesGetRequest
    {
        private string fieldsField;

        private bool? isRecommendedField;

        private string orderModeField;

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
        public bool? IsRecommended
        {
            get
            {
                return this.isRecommendedField;
            }
            set
            {
                this.isRecommendedField = value;
            }
        }

        public string OrderMode
        {
            get
            {
                return this.orderModeField;
            }
            set
            {
                this.orderModeField = value;
            }
        }
    }
}
