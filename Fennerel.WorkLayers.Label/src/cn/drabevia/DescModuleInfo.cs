using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shop-service.example/")]
    public class DescModuleInfo : TopObject
	{
		private string anchor_module_idsField;

		private long typeField;

		public string anchor_module_ids {
			get {
				return this.anchor_module_idsField;
			}
			set {
				this.anchor_module_idsField = value;
			}
		}

		public long type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
	}
}
