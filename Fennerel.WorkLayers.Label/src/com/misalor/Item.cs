namespace Fennerel.WorkLayers.Label.com.misalor {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class Item : TopObject {
        
        private long after_sale_idField;
        
        private string approve_statusField;
        
        private long auction_pointField;
        
        private string auto_fillField;
        
        private string barcodeField;
        
        private string change_propField;
        
        private long cidField;
        
        private long cod_postage_idField;
        
        private string createdField;
        
        private string custom_made_type_idField;
        
        private string delist_timeField;
        
        private DeliveryTime delivery_timeField;
        
        private string descField;
        
        private DescModuleInfo desc_module_infoField;
        
        private string desc_modulesField;
        
        private string detail_urlField;
        
        private string ems_feeField;
        
        private string express_feeField;
        
        private string featuresField;
        
        private FoodSecurity food_securityField;
        
        private string freight_payerField;
        
        private string global_stock_countryField;
        
        private string global_stock_typeField;
        
        private bool has_discountField;
        
        private bool has_invoiceField;
        
        private bool has_showcaseField;
        
        private bool has_warrantyField;
        
        private string incrementField;
        
        private long inner_shop_auction_template_idField;
        
        private string input_pidsField;
        
        private string input_strField;
        
        private bool is_3DField;
        
        private bool is_cspuField;
        
        private bool is_exField;
        
        private long is_fenxiaoField;
        
        private bool is_lightning_consignmentField;
        
        private string is_offlineField;
        
        private bool is_prepayField;
        
        private bool is_taobaoField;
        
        private bool is_timingField;
        
        private bool is_virtualField;
        
        private bool is_xinpinField;
        
        private ItemImg[] item_imgsField;
        
        private string item_sizeField;
        
        private string item_weightField;
        
        private string list_timeField;
        
        private LocalityLife locality_lifeField;
        
        private Location locationField;
        
        private string modifiedField;
        
        private string newprepayField;
        
        private string nickField;
        
        private long numField;
        
        private long num_iidField;
        
        private bool one_stationField;
        
        private string outer_idField;
        
        private long outer_shop_auction_template_idField;
        
        private PaimaiInfo paimai_infoField;
        
        private string pic_urlField;
        
        private string post_feeField;
        
        private long postage_idField;
        
        private string priceField;
        
        private long product_idField;
        
        private string promoted_serviceField;
        
        private PropImg[] prop_imgsField;
        
        private string property_aliasField;
        
        private string propsField;
        
        private string props_nameField;
        
        private long scoreField;
        
        private string second_killField;
        
        private string sell_pointField;
        
        private bool sell_promiseField;
        
        private string seller_cidsField;
        
        private Sku[] skusField;
        
        private string stuff_statusField;
        
        private long sub_stockField;
        
        private string template_idField;
        
        private string titleField;
        
        private string typeField;
        
        private long valid_thruField;
        
        private Video[] videosField;
        
        private bool violationField;
        
        private string wap_descField;
        
        private string wap_detail_urlField;
        
        private string wireless_descField;
        
        private long with_hold_quantityField;
        
        private bool ww_statusField;
        
        public long after_sale_id {
            get {
                return this.after_sale_idField;
            }
            set {
                this.after_sale_idField = value;
            }
        }
        
        public string approve_status {
            get {
                return this.approve_statusField;
            }
            set {
                this.approve_statusField = value;
            }
        }
        
        public long auction_point {
            get {
                return this.auction_pointField;
            }
            set {
                this.auction_pointField = value;
            }
        }
        
        public string auto_fill {
            get {
                return this.auto_fillField;
            }
            set {
                this.auto_fillField = value;
            }
        }
        
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public string change_prop {
            get {
                return this.change_propField;
            }
            set {
                this.change_propField = value;
            }
        }
        
        public long cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public long cod_postage_id {
            get {
                return this.cod_postage_idField;
            }
            set {
                this.cod_postage_idField = value;
            }
        }
        
        public string created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public string custom_made_type_id {
            get {
                return this.custom_made_type_idField;
            }
            set {
                this.custom_made_type_idField = value;
            }
        }
        
        public string delist_time {
            get {
                return this.delist_timeField;
            }
            set {
                this.delist_timeField = value;
            }
        }
        
        public DeliveryTime delivery_time {
            get {
                return this.delivery_timeField;
            }
            set {
                this.delivery_timeField = value;
            }
        }
        
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        public DescModuleInfo desc_module_info {
            get {
                return this.desc_module_infoField;
            }
            set {
                this.desc_module_infoField = value;
            }
        }
        
        public string desc_modules {
            get {
                return this.desc_modulesField;
            }
            set {
                this.desc_modulesField = value;
            }
        }
        
        public string detail_url {
            get {
                return this.detail_urlField;
            }
            set {
                this.detail_urlField = value;
            }
        }
        
        public string ems_fee {
            get {
                return this.ems_feeField;
            }
            set {
                this.ems_feeField = value;
            }
        }
        
        public string express_fee {
            get {
                return this.express_feeField;
            }
            set {
                this.express_feeField = value;
            }
        }
        
        public string features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
        
        public FoodSecurity food_security {
            get {
                return this.food_securityField;
            }
            set {
                this.food_securityField = value;
            }
        }
        
        public string freight_payer {
            get {
                return this.freight_payerField;
            }
            set {
                this.freight_payerField = value;
            }
        }
        
        public string global_stock_country {
            get {
                return this.global_stock_countryField;
            }
            set {
                this.global_stock_countryField = value;
            }
        }
        
        public string global_stock_type {
            get {
                return this.global_stock_typeField;
            }
            set {
                this.global_stock_typeField = value;
            }
        }
        
        public bool has_discount {
            get {
                return this.has_discountField;
            }
            set {
                this.has_discountField = value;
            }
        }
        
        public bool has_invoice {
            get {
                return this.has_invoiceField;
            }
            set {
                this.has_invoiceField = value;
            }
        }
        
        public bool has_showcase {
            get {
                return this.has_showcaseField;
            }
            set {
                this.has_showcaseField = value;
            }
        }
        
        public bool has_warranty {
            get {
                return this.has_warrantyField;
            }
            set {
                this.has_warrantyField = value;
            }
        }
        
        public string increment {
            get {
                return this.incrementField;
            }
            set {
                this.incrementField = value;
            }
        }
        
        public long inner_shop_auction_template_id {
            get {
                return this.inner_shop_auction_template_idField;
            }
            set {
                this.inner_shop_auction_template_idField = value;
            }
        }
        
        public string input_pids {
            get {
                return this.input_pidsField;
            }
            set {
                this.input_pidsField = value;
            }
        }
        
        public string input_str {
            get {
                return this.input_strField;
            }
            set {
                this.input_strField = value;
            }
        }
        
        public bool is_3D {
            get {
                return this.is_3DField;
            }
            set {
                this.is_3DField = value;
            }
        }
        
        public bool is_cspu {
            get {
                return this.is_cspuField;
            }
            set {
                this.is_cspuField = value;
            }
        }
        
        public bool is_ex {
            get {
                return this.is_exField;
            }
            set {
                this.is_exField = value;
            }
        }
        
        public long is_fenxiao {
            get {
                return this.is_fenxiaoField;
            }
            set {
                this.is_fenxiaoField = value;
            }
        }
        
        public bool is_lightning_consignment {
            get {
                return this.is_lightning_consignmentField;
            }
            set {
                this.is_lightning_consignmentField = value;
            }
        }
        
        public string is_offline {
            get {
                return this.is_offlineField;
            }
            set {
                this.is_offlineField = value;
            }
        }
        
        public bool is_prepay {
            get {
                return this.is_prepayField;
            }
            set {
                this.is_prepayField = value;
            }
        }
        
        public bool is_taobao {
            get {
                return this.is_taobaoField;
            }
            set {
                this.is_taobaoField = value;
            }
        }
        
        public bool is_timing {
            get {
                return this.is_timingField;
            }
            set {
                this.is_timingField = value;
            }
        }
        
        public bool is_virtual {
            get {
                return this.is_virtualField;
            }
            set {
                this.is_virtualField = value;
            }
        }
        
        public bool is_xinpin {
            get {
                return this.is_xinpinField;
            }
            set {
                this.is_xinpinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("item_img")]
        public ItemImg[] item_imgs {
            get {
                return this.item_imgsField;
            }
            set {
                this.item_imgsField = value;
            }
        }
        
        public string item_size {
            get {
                return this.item_sizeField;
            }
            set {
                this.item_sizeField = value;
            }
        }
        
        public string item_weight {
            get {
                return this.item_weightField;
            }
            set {
                this.item_weightField = value;
            }
        }
        
        public string list_time {
            get {
                return this.list_timeField;
            }
            set {
                this.list_timeField = value;
            }
        }
        
        public LocalityLife locality_life {
            get {
                return this.locality_lifeField;
            }
            set {
                this.locality_lifeField = value;
            }
        }
        
        public Location location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        public string modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
        
        public string newprepay {
            get {
                return this.newprepayField;
            }
            set {
                this.newprepayField = value;
            }
        }
        
        public string nick {
            get {
                return this.nickField;
            }
            set {
                this.nickField = value;
            }
        }
        
        public long num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
        
        public long num_iid {
            get {
                return this.num_iidField;
            }
            set {
                this.num_iidField = value;
            }
        }
        
        public bool one_station {
            get {
                return this.one_stationField;
            }
            set {
                this.one_stationField = value;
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
        
        public long outer_shop_auction_template_id {
            get {
                return this.outer_shop_auction_template_idField;
            }
            set {
                this.outer_shop_auction_template_idField = value;
            }
        }
        
        public PaimaiInfo paimai_info {
            get {
                return this.paimai_infoField;
            }
            set {
                this.paimai_infoField = value;
            }
        }
        
        public string pic_url {
            get {
                return this.pic_urlField;
            }
            set {
                this.pic_urlField = value;
            }
        }
        
        public string post_fee {
            get {
                return this.post_feeField;
            }
            set {
                this.post_feeField = value;
            }
        }
        
        public long postage_id {
            get {
                return this.postage_idField;
            }
            set {
                this.postage_idField = value;
            }
        }
        
        public string price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public long product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        public string promoted_service {
            get {
                return this.promoted_serviceField;
            }
            set {
                this.promoted_serviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("prop_img")]
        public PropImg[] prop_imgs {
            get {
                return this.prop_imgsField;
            }
            set {
                this.prop_imgsField = value;
            }
        }
        
        public string property_alias {
            get {
                return this.property_aliasField;
            }
            set {
                this.property_aliasField = value;
            }
        }
        
        public string props {
            get {
                return this.propsField;
            }
            set {
                this.propsField = value;
            }
        }
        
        public string props_name {
            get {
                return this.props_nameField;
            }
            set {
                this.props_nameField = value;
            }
        }
        
        public long score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }
        
        public string second_kill {
            get {
                return this.second_killField;
            }
            set {
                this.second_killField = value;
            }
        }
        
        public string sell_point {
            get {
                return this.sell_pointField;
            }
            set {
                this.sell_pointField = value;
            }
        }
        
        public bool sell_promise {
            get {
                return this.sell_promiseField;
            }
            set {
                this.sell_promiseField = value;
            }
        }
        
        public string seller_cids {
            get {
                return this.seller_cidsField;
            }
            set {
                this.seller_cidsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("sku")]
        public Sku[] skus {
            get {
                return this.skusField;
            }
            set {
                this.skusField = value;
            }
        }
        
        public string stuff_status {
            get {
                return this.stuff_statusField;
            }
            set {
                this.stuff_statusField = value;
            }
        }
        
        public long sub_stock {
            get {
                return this.sub_stockField;
            }
            set {
                this.sub_stockField = value;
            }
        }
        
        public string template_id {
            get {
                return this.template_idField;
            }
            set {
                this.template_idField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public long valid_thru {
            get {
                return this.valid_thruField;
            }
            set {
                this.valid_thruField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("video")]
        public Video[] videos {
            get {
                return this.videosField;
            }
            set {
                this.videosField = value;
            }
        }
        
        public bool violation {
            get {
                return this.violationField;
            }
            set {
                this.violationField = value;
            }
        }
        
        public string wap_desc {
            get {
                return this.wap_descField;
            }
            set {
                this.wap_descField = value;
            }
        }
        
        public string wap_detail_url {
            get {
                return this.wap_detail_urlField;
            }
            set {
                this.wap_detail_urlField = value;
            }
        }
        
        public string wireless_desc {
            get {
                return this.wireless_descField;
            }
            set {
                this.wireless_descField = value;
            }
        }
        
        public long with_hold_quantity {
            get {
                return this.with_hold_quantityField;
            }
            set {
                this.with_hold_quantityField = value;
            }
        }
        
        public bool ww_status {
            get {
                return this.ww_statusField;
            }
            set {
                this.ww_statusField = value;
            }
        }
    }
}
