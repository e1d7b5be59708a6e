using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class TradeShippingaddressUpdateRequest
    {
        private string receiverAddressField;

        private string receiverCityField;

        private string receiverDistrictField;

        private string receiverMobileField;

        private string receiverNameField;

        private string receiverPhoneField;

        private string receiverStateField;

        private string receiverZipField;

        private long? tidField;

        public string ReceiverAddress
        {
            get
            {
                return this.receiverAddressField;
            }
            set
            {
                this.receiverAddressField = value;
            }
        }

        public string ReceiverCity
        {
            get
            {
                return this.receiverCityField;
            }
            set
            {
                this.receiverCityField = value;
            }
        }

        public string ReceiverDistrict
        {
            get
            {
                return this.receiverDistrictField;
            }
            set
            {
                this.receiverDistrictField = value;
            }
        }

        public string ReceiverMobile
        {
            get
            {
                return this.receiverMobileField;
            }
            set
            {
                this.receiverMobileField = value;
            }
        }

        public string ReceiverName
        {
            get
            {
                return this.receiverNameField;
            }
            set
            {
                this.receiverNameField = value;
            }
        }

        public string ReceiverPhone
        {
            get
            {
                return this.receiverPhoneField;
            }
            set
            {
                this.receiverPhoneField = value;
            }
        }

        public string ReceiverState
        {
            get
            {
                return this.receiverStateField;
            }
            set
            {
                this.receiverStateField = value;
            }
        }

        public string ReceiverZip
        {
            get
            {
                return this.receiverZipField;
            }
            set
            {
                this.receiverZipField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? Tid
        {
            get
            {
                return this.tidField;
            }
            set
            {
                this.tidField = value;
            }
        }
    }
}
