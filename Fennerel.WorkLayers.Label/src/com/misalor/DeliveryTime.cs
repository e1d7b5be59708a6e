using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.com.misalor
{

    [Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://misalor.example/")]
    public class DeliveryTime : TopObject
    {

        private string delivery_timeField;

        private string delivery_time_typeField;

        private string need_delivery_timeField;

        public string delivery_time
        {
            get
            {
                return this.delivery_timeField;
            }
            set
            {
                this.delivery_timeField = value;
            }
        }

        public string delivery_time_type
        {
            get
            {
                return this.delivery_time_typeField;
            }
            set
            {
                this.delivery_time_typeField = value;
            }
        }

        public string need_delivery_time
        {
            get
            {
                return this.need_delivery_timeField;
            }
            set
            {
                this.need_delivery_timeField = value;
            }
        }
    }
}
