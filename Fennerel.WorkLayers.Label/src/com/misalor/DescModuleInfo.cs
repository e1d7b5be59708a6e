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
    public class DescModuleInfo : TopObject
    {

        private string anchor_module_idsField;

        private long typeField;

        public string anchor_module_ids
        {
            get
            {
                return this.anchor_module_idsField;
            }
            set
            {
                this.anchor_module_idsField = value;
            }
        }

        public long type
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
