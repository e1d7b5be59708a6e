namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TopServiceSoap", Namespace="http://service.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TopObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TopResponse))]
	[System.Reflection.Obfuscation(Exclude = true)]
    public class TopService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback CheckRegisteredOperationCompleted;
        private System.Threading.SendOrPostCallback FenxiaoProductSkusGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshTokenOperationCompleted;
        private System.Threading.SendOrPostCallback CheckAuthorizedUrlOperationCompleted;
        private System.Threading.SendOrPostCallback ExtractAuthorizationOperationCompleted;
        private System.Threading.SendOrPostCallback VasSubscribeGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback TradesSoldIncrementGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback TradeMemoUpdateRequestOperationCompleted;
        private System.Threading.SendOrPostCallback TradeMemoAddRequestOperationCompleted;
        private System.Threading.SendOrPostCallback ItemGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback FenxiaoProductsGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback TradeFullinfoGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback TradesSoldGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback ItemsOnsaleGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback FenxiaoOrdersGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback FenxiaoDealerRequisitionorderGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback FenxiaoDealerRequisitionorderQueryRequestOperationCompleted;
        private System.Threading.SendOrPostCallback UserGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback FenxiaoLoginUserGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback UserSellerGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback LogisticsAddressSearchRequestOperationCompleted;
        private System.Threading.SendOrPostCallback ShopGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback ItemcatsGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback LogisticsOrdersDetailGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback SellercatsListGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback ItempropvaluesGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback TimeGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback AreasGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback LogisticsCompaniesGetRequestOperationCompleted;
        private System.Threading.SendOrPostCallback TradeShippingaddressUpdateRequestOperationCompleted;
        private System.Threading.SendOrPostCallback LogisticsDummySendRequestOperationCompleted;
        private System.Threading.SendOrPostCallback LogisticsOnlineSendRequestOperationCompleted;
        private System.Threading.SendOrPostCallback LogisticsOfflineSendRequestOperationCompleted;
        private System.Threading.SendOrPostCallback LogisticsPartnersGetRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNeedRefreshTokenFlagOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWhetherRefreshTokenFlagOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataSourceFromOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAreaVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetErrorLoginUriOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataSourceFromFlagOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTopServiceSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWhetherCheckExpiredFlagOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWhetherAlwaysUpdateDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCheckWhetherExpiredFlagOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetArticleCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppSecretOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAuthorizeUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRedirectUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRefreshTokenUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTokenUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTopURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSqlScriptVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSqlScriptOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public TopService() {
            this.Url = Fennerel.WorkLayers.Label.Properties.Settings.Default.Fennerel_WorkLayers_Label_cn_drabevia_TopService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event CheckRegisteredCompletedEventHandler CheckRegisteredCompleted;
        
        public event FenxiaoProductSkusGetRequestCompletedEventHandler FenxiaoProductSkusGetRequestCompleted;
        
        public event RefreshTokenCompletedEventHandler RefreshTokenCompleted;
        
        public event CheckAuthorizedUrlCompletedEventHandler CheckAuthorizedUrlCompleted;
        
        public event ExtractAuthorizationCompletedEventHandler ExtractAuthorizationCompleted;
        
        public event VasSubscribeGetRequestCompletedEventHandler VasSubscribeGetRequestCompleted;
        
        public event TradesSoldIncrementGetRequestCompletedEventHandler TradesSoldIncrementGetRequestCompleted;
        
        public event TradeMemoUpdateRequestCompletedEventHandler TradeMemoUpdateRequestCompleted;
        
        public event TradeMemoAddRequestCompletedEventHandler TradeMemoAddRequestCompleted;
        
        public event ItemGetRequestCompletedEventHandler ItemGetRequestCompleted;
        
        public event FenxiaoProductsGetRequestCompletedEventHandler FenxiaoProductsGetRequestCompleted;
        
        public event TradeFullinfoGetRequestCompletedEventHandler TradeFullinfoGetRequestCompleted;
        
        public event TradesSoldGetRequestCompletedEventHandler TradesSoldGetRequestCompleted;
        
        public event ItemsOnsaleGetRequestCompletedEventHandler ItemsOnsaleGetRequestCompleted;
        
        public event FenxiaoOrdersGetRequestCompletedEventHandler FenxiaoOrdersGetRequestCompleted;
        
        public event FenxiaoDealerRequisitionorderGetRequestCompletedEventHandler FenxiaoDealerRequisitionorderGetRequestCompleted;
        
        public event FenxiaoDealerRequisitionorderQueryRequestCompletedEventHandler FenxiaoDealerRequisitionorderQueryRequestCompleted;
        
        public event UserGetRequestCompletedEventHandler UserGetRequestCompleted;
        
        public event FenxiaoLoginUserGetRequestCompletedEventHandler FenxiaoLoginUserGetRequestCompleted;
        
        public event UserSellerGetRequestCompletedEventHandler UserSellerGetRequestCompleted;
        
        public event LogisticsAddressSearchRequestCompletedEventHandler LogisticsAddressSearchRequestCompleted;

        public event ShopGetRequestCompletedEventHandler ShopGetRequestCompleted;
        
        public event ItemcatsGetRequestCompletedEventHandler ItemcatsGetRequestCompleted;
        
        public event LogisticsOrdersDetailGetRequestCompletedEventHandler LogisticsOrdersDetailGetRequestCompleted;
        
        public event SellercatsListGetRequestCompletedEventHandler SellercatsListGetRequestCompleted;
        
        public event ItempropvaluesGetRequestCompletedEventHandler ItempropvaluesGetRequestCompleted;
        
        public event TimeGetRequestCompletedEventHandler TimeGetRequestCompleted;

        public event AreasGetRequestCompletedEventHandler AreasGetRequestCompleted;
        
        public event LogisticsCompaniesGetRequestCompletedEventHandler LogisticsCompaniesGetRequestCompleted;
        
        public event TradeShippingaddressUpdateRequestCompletedEventHandler TradeShippingaddressUpdateRequestCompleted;
        
        public event LogisticsDummySendRequestCompletedEventHandler LogisticsDummySendRequestCompleted;
        
        public event LogisticsOnlineSendRequestCompletedEventHandler LogisticsOnlineSendRequestCompleted;
        
        public event LogisticsOfflineSendRequestCompletedEventHandler LogisticsOfflineSendRequestCompleted;
        
        public event LogisticsPartnersGetRequestCompletedEventHandler LogisticsPartnersGetRequestCompleted;
        
        public event GetNeedRefreshTokenFlagCompletedEventHandler GetNeedRefreshTokenFlagCompleted;
        
        public event GetWhetherRefreshTokenFlagCompletedEventHandler GetWhetherRefreshTokenFlagCompleted;
        
        public event GetDataSourceFromCompletedEventHandler GetDataSourceFromCompleted;
        
        public event GetAreaVersionCompletedEventHandler GetAreaVersionCompleted;
        
        public event GetErrorLoginUriCompletedEventHandler GetErrorLoginUriCompleted;
        
        public event GetDataSourceFromFlagCompletedEventHandler GetDataSourceFromFlagCompleted;
        
        public event GetTopServiceSourceCompletedEventHandler GetTopServiceSourceCompleted;
        
        public event GetWhetherCheckExpiredFlagCompletedEventHandler GetWhetherCheckExpiredFlagCompleted;
        
        public event GetWhetherAlwaysUpdateDataCompletedEventHandler GetWhetherAlwaysUpdateDataCompleted;
        
        public event GetCheckWhetherExpiredFlagCompletedEventHandler GetCheckWhetherExpiredFlagCompleted;
        
        public event GetAppKeyCompletedEventHandler GetAppKeyCompleted;
        
        public event GetArticleCodeCompletedEventHandler GetArticleCodeCompleted;
        
        public event GetAppSecretCompletedEventHandler GetAppSecretCompleted;
        
        public event GetAuthorizeUrlCompletedEventHandler GetAuthorizeUrlCompleted;
        
        public event GetRedirectUrlCompletedEventHandler GetRedirectUrlCompleted;
        
        public event GetRefreshTokenUrlCompletedEventHandler GetRefreshTokenUrlCompleted;
        
        public event GetTokenUrlCompletedEventHandler GetTokenUrlCompleted;
        
        public event GetTopURLCompletedEventHandler GetTopURLCompleted;
        
        public event GetServiceUrlCompletedEventHandler GetServiceUrlCompleted;
        
        public event GetOrderAddressCompletedEventHandler GetOrderAddressCompleted;
        
        public event GetVersionsCompletedEventHandler GetVersionsCompleted;
        
        public event GetSqlScriptVersionsCompletedEventHandler GetSqlScriptVersionsCompleted;
        
        public event GetSqlScriptCompletedEventHandler GetSqlScriptCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/CheckRegistered", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckRegistered(string soft_id, string edition, string version, string culture, System.DateTime initial_time, bool is_agent, string agent_id, string user_name, string device_id, int dongle_id, int dongle_uid, bool expired, string reg_name, string pre_reg_no, string reg_no, string reg_code) {
            object[] results = this.Invoke("CheckRegistered", new object[] {
                        soft_id,
                        edition,
                        version,
                        culture,
                        initial_time,
                        is_agent,
                        agent_id,
                        user_name,
                        device_id,
                        dongle_id,
                        dongle_uid,
                        expired,
                        reg_name,
                        pre_reg_no,
                        reg_no,
                        reg_code});
            return ((string)(results[0]));
        }
        
        public void CheckRegisteredAsync(string soft_id, string edition, string version, string culture, System.DateTime initial_time, bool is_agent, string agent_id, string user_name, string device_id, int dongle_id, int dongle_uid, bool expired, string reg_name, string pre_reg_no, string reg_no, string reg_code) {
            this.CheckRegisteredAsync(soft_id, edition, version, culture, initial_time, is_agent, agent_id, user_name, device_id, dongle_id, dongle_uid, expired, reg_name, pre_reg_no, reg_no, reg_code, null);
        }
        
        public void CheckRegisteredAsync(string soft_id, string edition, string version, string culture, System.DateTime initial_time, bool is_agent, string agent_id, string user_name, string device_id, int dongle_id, int dongle_uid, bool expired, string reg_name, string pre_reg_no, string reg_no, string reg_code, object userState) {
            if ((this.CheckRegisteredOperationCompleted == null)) {
                this.CheckRegisteredOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckRegisteredOperationCompleted);
            }
            this.InvokeAsync("CheckRegistered", new object[] {
                        soft_id,
                        edition,
                        version,
                        culture,
                        initial_time,
                        is_agent,
                        agent_id,
                        user_name,
                        device_id,
                        dongle_id,
                        dongle_uid,
                        expired,
                        reg_name,
                        pre_reg_no,
                        reg_no,
                        reg_code}, this.CheckRegisteredOperationCompleted, userState);
        }
        
        private void OnCheckRegisteredOperationCompleted(object arg) {
            if ((this.CheckRegisteredCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckRegisteredCompleted(this, new CheckRegisteredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/FenxiaoProductSkusGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FenxiaoProductSkusGetResponse FenxiaoProductSkusGetRequest(string url, string key, string secret, string session, FenxiaoProductSkusGetRequest req) {
            object[] results = this.Invoke("FenxiaoProductSkusGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req});
            return ((FenxiaoProductSkusGetResponse)(results[0]));
        }
        
        public void FenxiaoProductSkusGetRequestAsync(string url, string key, string secret, string session, FenxiaoProductSkusGetRequest req) {
            this.FenxiaoProductSkusGetRequestAsync(url, key, secret, session, req, null);
        }
        
        public void FenxiaoProductSkusGetRequestAsync(string url, string key, string secret, string session, FenxiaoProductSkusGetRequest req, object userState) {
            if ((this.FenxiaoProductSkusGetRequestOperationCompleted == null)) {
                this.FenxiaoProductSkusGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFenxiaoProductSkusGetRequestOperationCompleted);
            }
            this.InvokeAsync("FenxiaoProductSkusGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req}, this.FenxiaoProductSkusGetRequestOperationCompleted, userState);
        }
        
        private void OnFenxiaoProductSkusGetRequestOperationCompleted(object arg) {
            if ((this.FenxiaoProductSkusGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FenxiaoProductSkusGetRequestCompleted(this, new FenxiaoProductSkusGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/RefreshToken", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Authorization RefreshToken(string uri, string token) {
            object[] results = this.Invoke("RefreshToken", new object[] {
                        uri,
                        token});
            return ((Authorization)(results[0]));
        }
        
        public void RefreshTokenAsync(string uri, string token) {
            this.RefreshTokenAsync(uri, token, null);
        }
        
        public void RefreshTokenAsync(string uri, string token, object userState) {
            if ((this.RefreshTokenOperationCompleted == null)) {
                this.RefreshTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshTokenOperationCompleted);
            }
            this.InvokeAsync("RefreshToken", new object[] {
                        uri,
                        token}, this.RefreshTokenOperationCompleted, userState);
        }
        
        private void OnRefreshTokenOperationCompleted(object arg) {
            if ((this.RefreshTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshTokenCompleted(this, new RefreshTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/CheckAuthorizedUrl", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckAuthorizedUrl(string url, string redirect) {
            object[] results = this.Invoke("CheckAuthorizedUrl", new object[] {
                        url,
                        redirect});
            return ((bool)(results[0]));
        }
        
        public void CheckAuthorizedUrlAsync(string url, string redirect) {
            this.CheckAuthorizedUrlAsync(url, redirect, null);
        }
        
        public void CheckAuthorizedUrlAsync(string url, string redirect, object userState) {
            if ((this.CheckAuthorizedUrlOperationCompleted == null)) {
                this.CheckAuthorizedUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckAuthorizedUrlOperationCompleted);
            }
            this.InvokeAsync("CheckAuthorizedUrl", new object[] {
                        url,
                        redirect}, this.CheckAuthorizedUrlOperationCompleted, userState);
        }
        
        private void OnCheckAuthorizedUrlOperationCompleted(object arg) {
            if ((this.CheckAuthorizedUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckAuthorizedUrlCompleted(this, new CheckAuthorizedUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/ExtractAuthorization", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Authorization ExtractAuthorization(string uri, string secret, string token) {
            object[] results = this.Invoke("ExtractAuthorization", new object[] {
                        uri,
                        secret,
                        token});
            return ((Authorization)(results[0]));
        }
        
        public void ExtractAuthorizationAsync(string uri, string secret, string token) {
            this.ExtractAuthorizationAsync(uri, secret, token, null);
        }
        
        public void ExtractAuthorizationAsync(string uri, string secret, string token, object userState) {
            if ((this.ExtractAuthorizationOperationCompleted == null)) {
                this.ExtractAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtractAuthorizationOperationCompleted);
            }
            this.InvokeAsync("ExtractAuthorization", new object[] {
                        uri,
                        secret,
                        token}, this.ExtractAuthorizationOperationCompleted, userState);
        }
        
        private void OnExtractAuthorizationOperationCompleted(object arg) {
            if ((this.ExtractAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExtractAuthorizationCompleted(this, new ExtractAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/VasSubscribeGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VasSubscribeGetResponse VasSubscribeGetRequest(string url, string key, string secret, string session, VasSubscribeGetRequest request) {
            object[] results = this.Invoke("VasSubscribeGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((VasSubscribeGetResponse)(results[0]));
        }
        
        public void VasSubscribeGetRequestAsync(string url, string key, string secret, string session, VasSubscribeGetRequest request) {
            this.VasSubscribeGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void VasSubscribeGetRequestAsync(string url, string key, string secret, string session, VasSubscribeGetRequest request, object userState) {
            if ((this.VasSubscribeGetRequestOperationCompleted == null)) {
                this.VasSubscribeGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVasSubscribeGetRequestOperationCompleted);
            }
            this.InvokeAsync("VasSubscribeGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.VasSubscribeGetRequestOperationCompleted, userState);
        }
        
        private void OnVasSubscribeGetRequestOperationCompleted(object arg) {
            if ((this.VasSubscribeGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VasSubscribeGetRequestCompleted(this, new VasSubscribeGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/TradesSoldIncrementGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TradesSoldIncrementGetResponse TradesSoldIncrementGetRequest(string url, string key, string secret, string session, TradesSoldIncrementGetRequest request) {
            object[] results = this.Invoke("TradesSoldIncrementGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((TradesSoldIncrementGetResponse)(results[0]));
        }
        
        public void TradesSoldIncrementGetRequestAsync(string url, string key, string secret, string session, TradesSoldIncrementGetRequest request) {
            this.TradesSoldIncrementGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void TradesSoldIncrementGetRequestAsync(string url, string key, string secret, string session, TradesSoldIncrementGetRequest request, object userState) {
            if ((this.TradesSoldIncrementGetRequestOperationCompleted == null)) {
                this.TradesSoldIncrementGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTradesSoldIncrementGetRequestOperationCompleted);
            }
            this.InvokeAsync("TradesSoldIncrementGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.TradesSoldIncrementGetRequestOperationCompleted, userState);
        }
        
        private void OnTradesSoldIncrementGetRequestOperationCompleted(object arg) {
            if ((this.TradesSoldIncrementGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TradesSoldIncrementGetRequestCompleted(this, new TradesSoldIncrementGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/TradeMemoUpdateRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TradeMemoUpdateResponse TradeMemoUpdateRequest(string url, string key, string secret, string session, TradeMemoUpdateRequest request) {
            object[] results = this.Invoke("TradeMemoUpdateRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((TradeMemoUpdateResponse)(results[0]));
        }
        
        public void TradeMemoUpdateRequestAsync(string url, string key, string secret, string session, TradeMemoUpdateRequest request) {
            this.TradeMemoUpdateRequestAsync(url, key, secret, session, request, null);
        }
        
        public void TradeMemoUpdateRequestAsync(string url, string key, string secret, string session, TradeMemoUpdateRequest request, object userState) {
            if ((this.TradeMemoUpdateRequestOperationCompleted == null)) {
                this.TradeMemoUpdateRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTradeMemoUpdateRequestOperationCompleted);
            }
            this.InvokeAsync("TradeMemoUpdateRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.TradeMemoUpdateRequestOperationCompleted, userState);
        }
        
        private void OnTradeMemoUpdateRequestOperationCompleted(object arg) {
            if ((this.TradeMemoUpdateRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TradeMemoUpdateRequestCompleted(this, new TradeMemoUpdateRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/TradeMemoAddRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TradeMemoAddResponse TradeMemoAddRequest(string url, string key, string secret, string session, TradeMemoAddRequest request) {
            object[] results = this.Invoke("TradeMemoAddRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((TradeMemoAddResponse)(results[0]));
        }
        
        public void TradeMemoAddRequestAsync(string url, string key, string secret, string session, TradeMemoAddRequest request) {
            this.TradeMemoAddRequestAsync(url, key, secret, session, request, null);
        }
        
        public void TradeMemoAddRequestAsync(string url, string key, string secret, string session, TradeMemoAddRequest request, object userState) {
            if ((this.TradeMemoAddRequestOperationCompleted == null)) {
                this.TradeMemoAddRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTradeMemoAddRequestOperationCompleted);
            }
            this.InvokeAsync("TradeMemoAddRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.TradeMemoAddRequestOperationCompleted, userState);
        }
        
        private void OnTradeMemoAddRequestOperationCompleted(object arg) {
            if ((this.TradeMemoAddRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TradeMemoAddRequestCompleted(this, new TradeMemoAddRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/ItemGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemGetResponse ItemGetRequest(string url, string key, string secret, string session, ItemGetRequest request) {
            object[] results = this.Invoke("ItemGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((ItemGetResponse)(results[0]));
        }
        
        public void ItemGetRequestAsync(string url, string key, string secret, string session, ItemGetRequest request) {
            this.ItemGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void ItemGetRequestAsync(string url, string key, string secret, string session, ItemGetRequest request, object userState) {
            if ((this.ItemGetRequestOperationCompleted == null)) {
                this.ItemGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItemGetRequestOperationCompleted);
            }
            this.InvokeAsync("ItemGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.ItemGetRequestOperationCompleted, userState);
        }
        
        private void OnItemGetRequestOperationCompleted(object arg) {
            if ((this.ItemGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItemGetRequestCompleted(this, new ItemGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/FenxiaoProductsGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FenxiaoProductsGetResponse FenxiaoProductsGetRequest(string url, string key, string secret, string session, FenxiaoProductsGetRequest request) {
            object[] results = this.Invoke("FenxiaoProductsGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((FenxiaoProductsGetResponse)(results[0]));
        }
        
        public void FenxiaoProductsGetRequestAsync(string url, string key, string secret, string session, FenxiaoProductsGetRequest request) {
            this.FenxiaoProductsGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void FenxiaoProductsGetRequestAsync(string url, string key, string secret, string session, FenxiaoProductsGetRequest request, object userState) {
            if ((this.FenxiaoProductsGetRequestOperationCompleted == null)) {
                this.FenxiaoProductsGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFenxiaoProductsGetRequestOperationCompleted);
            }
            this.InvokeAsync("FenxiaoProductsGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.FenxiaoProductsGetRequestOperationCompleted, userState);
        }
        
        private void OnFenxiaoProductsGetRequestOperationCompleted(object arg) {
            if ((this.FenxiaoProductsGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FenxiaoProductsGetRequestCompleted(this, new FenxiaoProductsGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/TradeFullinfoGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TradeFullinfoGetResponse TradeFullinfoGetRequest(string url, string key, string secret, string session, TradeFullinfoGetRequest request) {
            object[] results = this.Invoke("TradeFullinfoGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((TradeFullinfoGetResponse)(results[0]));
        }
        
        public void TradeFullinfoGetRequestAsync(string url, string key, string secret, string session, TradeFullinfoGetRequest request) {
            this.TradeFullinfoGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void TradeFullinfoGetRequestAsync(string url, string key, string secret, string session, TradeFullinfoGetRequest request, object userState) {
            if ((this.TradeFullinfoGetRequestOperationCompleted == null)) {
                this.TradeFullinfoGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTradeFullinfoGetRequestOperationCompleted);
            }
            this.InvokeAsync("TradeFullinfoGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.TradeFullinfoGetRequestOperationCompleted, userState);
        }
        
        private void OnTradeFullinfoGetRequestOperationCompleted(object arg) {
            if ((this.TradeFullinfoGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TradeFullinfoGetRequestCompleted(this, new TradeFullinfoGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/TradesSoldGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TradesSoldGetResponse TradesSoldGetRequest(string url, string key, string secret, string session, TradesSoldGetRequest request) {
            object[] results = this.Invoke("TradesSoldGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((TradesSoldGetResponse)(results[0]));
        }
        
        public void TradesSoldGetRequestAsync(string url, string key, string secret, string session, TradesSoldGetRequest request) {
            this.TradesSoldGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void TradesSoldGetRequestAsync(string url, string key, string secret, string session, TradesSoldGetRequest request, object userState) {
            if ((this.TradesSoldGetRequestOperationCompleted == null)) {
                this.TradesSoldGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTradesSoldGetRequestOperationCompleted);
            }
            this.InvokeAsync("TradesSoldGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.TradesSoldGetRequestOperationCompleted, userState);
        }
        
        private void OnTradesSoldGetRequestOperationCompleted(object arg) {
            if ((this.TradesSoldGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TradesSoldGetRequestCompleted(this, new TradesSoldGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/ItemsOnsaleGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemsOnsaleGetResponse ItemsOnsaleGetRequest(string url, string key, string secret, string session, ItemsOnsaleGetRequest request) {
            object[] results = this.Invoke("ItemsOnsaleGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((ItemsOnsaleGetResponse)(results[0]));
        }
        
        public void ItemsOnsaleGetRequestAsync(string url, string key, string secret, string session, ItemsOnsaleGetRequest request) {
            this.ItemsOnsaleGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void ItemsOnsaleGetRequestAsync(string url, string key, string secret, string session, ItemsOnsaleGetRequest request, object userState) {
            if ((this.ItemsOnsaleGetRequestOperationCompleted == null)) {
                this.ItemsOnsaleGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItemsOnsaleGetRequestOperationCompleted);
            }
            this.InvokeAsync("ItemsOnsaleGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.ItemsOnsaleGetRequestOperationCompleted, userState);
        }
        
        private void OnItemsOnsaleGetRequestOperationCompleted(object arg) {
            if ((this.ItemsOnsaleGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItemsOnsaleGetRequestCompleted(this, new ItemsOnsaleGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/FenxiaoOrdersGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FenxiaoOrdersGetResponse FenxiaoOrdersGetRequest(string url, string key, string secret, string session, FenxiaoOrdersGetRequest req) {
            object[] results = this.Invoke("FenxiaoOrdersGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req});
            return ((FenxiaoOrdersGetResponse)(results[0]));
        }
        
        public void FenxiaoOrdersGetRequestAsync(string url, string key, string secret, string session, FenxiaoOrdersGetRequest req) {
            this.FenxiaoOrdersGetRequestAsync(url, key, secret, session, req, null);
        }
        
        public void FenxiaoOrdersGetRequestAsync(string url, string key, string secret, string session, FenxiaoOrdersGetRequest req, object userState) {
            if ((this.FenxiaoOrdersGetRequestOperationCompleted == null)) {
                this.FenxiaoOrdersGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFenxiaoOrdersGetRequestOperationCompleted);
            }
            this.InvokeAsync("FenxiaoOrdersGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req}, this.FenxiaoOrdersGetRequestOperationCompleted, userState);
        }
        
        private void OnFenxiaoOrdersGetRequestOperationCompleted(object arg) {
            if ((this.FenxiaoOrdersGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FenxiaoOrdersGetRequestCompleted(this, new FenxiaoOrdersGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/FenxiaoDealerRequisitionorderGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FenxiaoDealerRequisitionorderGetResponse FenxiaoDealerRequisitionorderGetRequest(string url, string key, string secret, string session, FenxiaoDealerRequisitionorderGetRequest req) {
            object[] results = this.Invoke("FenxiaoDealerRequisitionorderGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req});
            return ((FenxiaoDealerRequisitionorderGetResponse)(results[0]));
        }
        
        public void FenxiaoDealerRequisitionorderGetRequestAsync(string url, string key, string secret, string session, FenxiaoDealerRequisitionorderGetRequest req) {
            this.FenxiaoDealerRequisitionorderGetRequestAsync(url, key, secret, session, req, null);
        }
        
        public void FenxiaoDealerRequisitionorderGetRequestAsync(string url, string key, string secret, string session, FenxiaoDealerRequisitionorderGetRequest req, object userState) {
            if ((this.FenxiaoDealerRequisitionorderGetRequestOperationCompleted == null)) {
                this.FenxiaoDealerRequisitionorderGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFenxiaoDealerRequisitionorderGetRequestOperationCompleted);
            }
            this.InvokeAsync("FenxiaoDealerRequisitionorderGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req}, this.FenxiaoDealerRequisitionorderGetRequestOperationCompleted, userState);
        }
        
        private void OnFenxiaoDealerRequisitionorderGetRequestOperationCompleted(object arg) {
            if ((this.FenxiaoDealerRequisitionorderGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FenxiaoDealerRequisitionorderGetRequestCompleted(this, new FenxiaoDealerRequisitionorderGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/FenxiaoDealerRequisitionorderQueryRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FenxiaoDealerRequisitionorderQueryResponse FenxiaoDealerRequisitionorderQueryRequest(string url, string key, string secret, string session, FenxiaoDealerRequisitionorderQueryRequest req) {
            object[] results = this.Invoke("FenxiaoDealerRequisitionorderQueryRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req});
            return ((FenxiaoDealerRequisitionorderQueryResponse)(results[0]));
        }
        
        public void FenxiaoDealerRequisitionorderQueryRequestAsync(string url, string key, string secret, string session, FenxiaoDealerRequisitionorderQueryRequest req) {
            this.FenxiaoDealerRequisitionorderQueryRequestAsync(url, key, secret, session, req, null);
        }
        
        public void FenxiaoDealerRequisitionorderQueryRequestAsync(string url, string key, string secret, string session, FenxiaoDealerRequisitionorderQueryRequest req, object userState) {
            if ((this.FenxiaoDealerRequisitionorderQueryRequestOperationCompleted == null)) {
                this.FenxiaoDealerRequisitionorderQueryRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFenxiaoDealerRequisitionorderQueryRequestOperationCompleted);
            }
            this.InvokeAsync("FenxiaoDealerRequisitionorderQueryRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        req}, this.FenxiaoDealerRequisitionorderQueryRequestOperationCompleted, userState);
        }
        
        private void OnFenxiaoDealerRequisitionorderQueryRequestOperationCompleted(object arg) {
            if ((this.FenxiaoDealerRequisitionorderQueryRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FenxiaoDealerRequisitionorderQueryRequestCompleted(this, new FenxiaoDealerRequisitionorderQueryRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/UserGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserGetResponse UserGetRequest(string url, string key, string secret, string session, UserGetRequest request) {
            object[] results = this.Invoke("UserGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((UserGetResponse)(results[0]));
        }
        
        public void UserGetRequestAsync(string url, string key, string secret, string session, UserGetRequest request) {
            this.UserGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void UserGetRequestAsync(string url, string key, string secret, string session, UserGetRequest request, object userState) {
            if ((this.UserGetRequestOperationCompleted == null)) {
                this.UserGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserGetRequestOperationCompleted);
            }
            this.InvokeAsync("UserGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.UserGetRequestOperationCompleted, userState);
        }
        
        private void OnUserGetRequestOperationCompleted(object arg) {
            if ((this.UserGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserGetRequestCompleted(this, new UserGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/FenxiaoLoginUserGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FenxiaoLoginUserGetResponse FenxiaoLoginUserGetRequest(string url, string key, string secret, string session, FenxiaoLoginUserGetRequest request) {
            object[] results = this.Invoke("FenxiaoLoginUserGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((FenxiaoLoginUserGetResponse)(results[0]));
        }
        
        public void FenxiaoLoginUserGetRequestAsync(string url, string key, string secret, string session, FenxiaoLoginUserGetRequest request) {
            this.FenxiaoLoginUserGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void FenxiaoLoginUserGetRequestAsync(string url, string key, string secret, string session, FenxiaoLoginUserGetRequest request, object userState) {
            if ((this.FenxiaoLoginUserGetRequestOperationCompleted == null)) {
                this.FenxiaoLoginUserGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFenxiaoLoginUserGetRequestOperationCompleted);
            }
            this.InvokeAsync("FenxiaoLoginUserGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.FenxiaoLoginUserGetRequestOperationCompleted, userState);
        }
        
        private void OnFenxiaoLoginUserGetRequestOperationCompleted(object arg) {
            if ((this.FenxiaoLoginUserGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FenxiaoLoginUserGetRequestCompleted(this, new FenxiaoLoginUserGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/UserSellerGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserSellerGetResponse UserSellerGetRequest(string url, string key, string secret, string session, UserSellerGetRequest request) {
            object[] results = this.Invoke("UserSellerGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((UserSellerGetResponse)(results[0]));
        }
        
        public void UserSellerGetRequestAsync(string url, string key, string secret, string session, UserSellerGetRequest request) {
            this.UserSellerGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void UserSellerGetRequestAsync(string url, string key, string secret, string session, UserSellerGetRequest request, object userState) {
            if ((this.UserSellerGetRequestOperationCompleted == null)) {
                this.UserSellerGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserSellerGetRequestOperationCompleted);
            }
            this.InvokeAsync("UserSellerGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.UserSellerGetRequestOperationCompleted, userState);
        }
        
        private void OnUserSellerGetRequestOperationCompleted(object arg) {
            if ((this.UserSellerGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserSellerGetRequestCompleted(this, new UserSellerGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/LogisticsAddressSearchRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogisticsAddressSearchResponse LogisticsAddressSearchRequest(string url, string key, string secret, string session, LogisticsAddressSearchRequest request) {
            object[] results = this.Invoke("LogisticsAddressSearchRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((LogisticsAddressSearchResponse)(results[0]));
        }
        
        public void LogisticsAddressSearchRequestAsync(string url, string key, string secret, string session, LogisticsAddressSearchRequest request) {
            this.LogisticsAddressSearchRequestAsync(url, key, secret, session, request, null);
        }
        
        public void LogisticsAddressSearchRequestAsync(string url, string key, string secret, string session, LogisticsAddressSearchRequest request, object userState) {
            if ((this.LogisticsAddressSearchRequestOperationCompleted == null)) {
                this.LogisticsAddressSearchRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogisticsAddressSearchRequestOperationCompleted);
            }
            this.InvokeAsync("LogisticsAddressSearchRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.LogisticsAddressSearchRequestOperationCompleted, userState);
        }
        
        private void OnLogisticsAddressSearchRequestOperationCompleted(object arg) {
            if ((this.LogisticsAddressSearchRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogisticsAddressSearchRequestCompleted(this, new LogisticsAddressSearchRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/ShopGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ShopGetResponse ShopGetRequest(string url, string key, string secret, string session, ShopGetRequest request) {
            object[] results = this.Invoke("ShopGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((ShopGetResponse)(results[0]));
        }
        
        public void ShopGetRequestAsync(string url, string key, string secret, string session, ShopGetRequest request) {
            this.ShopGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void ShopGetRequestAsync(string url, string key, string secret, string session, ShopGetRequest request, object userState) {
            if ((this.ShopGetRequestOperationCompleted == null)) {
                this.ShopGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShopGetRequestOperationCompleted);
            }
            this.InvokeAsync("ShopGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.ShopGetRequestOperationCompleted, userState);
        }
        
        private void OnShopGetRequestOperationCompleted(object arg) {
            if ((this.ShopGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ShopGetRequestCompleted(this, new ShopGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/ItemcatsGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemcatsGetResponse ItemcatsGetRequest(string url, string key, string secret, string session, ItemcatsGetRequest request) {
            object[] results = this.Invoke("ItemcatsGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((ItemcatsGetResponse)(results[0]));
        }
        
        public void ItemcatsGetRequestAsync(string url, string key, string secret, string session, ItemcatsGetRequest request) {
            this.ItemcatsGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void ItemcatsGetRequestAsync(string url, string key, string secret, string session, ItemcatsGetRequest request, object userState) {
            if ((this.ItemcatsGetRequestOperationCompleted == null)) {
                this.ItemcatsGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItemcatsGetRequestOperationCompleted);
            }
            this.InvokeAsync("ItemcatsGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.ItemcatsGetRequestOperationCompleted, userState);
        }
        
        private void OnItemcatsGetRequestOperationCompleted(object arg) {
            if ((this.ItemcatsGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItemcatsGetRequestCompleted(this, new ItemcatsGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/LogisticsOrdersDetailGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogisticsOrdersDetailGetResponse LogisticsOrdersDetailGetRequest(string url, string key, string secret, string session, LogisticsOrdersDetailGetRequest request) {
            object[] results = this.Invoke("LogisticsOrdersDetailGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((LogisticsOrdersDetailGetResponse)(results[0]));
        }
        
        public void LogisticsOrdersDetailGetRequestAsync(string url, string key, string secret, string session, LogisticsOrdersDetailGetRequest request) {
            this.LogisticsOrdersDetailGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void LogisticsOrdersDetailGetRequestAsync(string url, string key, string secret, string session, LogisticsOrdersDetailGetRequest request, object userState) {
            if ((this.LogisticsOrdersDetailGetRequestOperationCompleted == null)) {
                this.LogisticsOrdersDetailGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogisticsOrdersDetailGetRequestOperationCompleted);
            }
            this.InvokeAsync("LogisticsOrdersDetailGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.LogisticsOrdersDetailGetRequestOperationCompleted, userState);
        }
        
        private void OnLogisticsOrdersDetailGetRequestOperationCompleted(object arg) {
            if ((this.LogisticsOrdersDetailGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogisticsOrdersDetailGetRequestCompleted(this, new LogisticsOrdersDetailGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/SellercatsListGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SellercatsListGetResponse SellercatsListGetRequest(string url, string key, string secret, string session, SellercatsListGetRequest request) {
            object[] results = this.Invoke("SellercatsListGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((SellercatsListGetResponse)(results[0]));
        }
        
        public void SellercatsListGetRequestAsync(string url, string key, string secret, string session, SellercatsListGetRequest request) {
            this.SellercatsListGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void SellercatsListGetRequestAsync(string url, string key, string secret, string session, SellercatsListGetRequest request, object userState) {
            if ((this.SellercatsListGetRequestOperationCompleted == null)) {
                this.SellercatsListGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSellercatsListGetRequestOperationCompleted);
            }
            this.InvokeAsync("SellercatsListGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.SellercatsListGetRequestOperationCompleted, userState);
        }
        
        private void OnSellercatsListGetRequestOperationCompleted(object arg) {
            if ((this.SellercatsListGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SellercatsListGetRequestCompleted(this, new SellercatsListGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/ItempropvaluesGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItempropvaluesGetResponse ItempropvaluesGetRequest(string url, string key, string secret, string session, ItempropvaluesGetRequest request) {
            object[] results = this.Invoke("ItempropvaluesGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((ItempropvaluesGetResponse)(results[0]));
        }
        
        public void ItempropvaluesGetRequestAsync(string url, string key, string secret, string session, ItempropvaluesGetRequest request) {
            this.ItempropvaluesGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void ItempropvaluesGetRequestAsync(string url, string key, string secret, string session, ItempropvaluesGetRequest request, object userState) {
            if ((this.ItempropvaluesGetRequestOperationCompleted == null)) {
                this.ItempropvaluesGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItempropvaluesGetRequestOperationCompleted);
            }
            this.InvokeAsync("ItempropvaluesGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.ItempropvaluesGetRequestOperationCompleted, userState);
        }
        
        private void OnItempropvaluesGetRequestOperationCompleted(object arg) {
            if ((this.ItempropvaluesGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItempropvaluesGetRequestCompleted(this, new ItempropvaluesGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/TimeGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TimeGetResponse TimeGetRequest(string url, string key, string secret, string session, TimeGetRequest request) {
            object[] results = this.Invoke("TimeGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((TimeGetResponse)(results[0]));
        }
        
        public void TimeGetRequestAsync(string url, string key, string secret, string session, TimeGetRequest request) {
            this.TimeGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void TimeGetRequestAsync(string url, string key, string secret, string session, TimeGetRequest request, object userState) {
            if ((this.TimeGetRequestOperationCompleted == null)) {
                this.TimeGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTimeGetRequestOperationCompleted);
            }
            this.InvokeAsync("TimeGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.TimeGetRequestOperationCompleted, userState);
        }
        
        private void OnTimeGetRequestOperationCompleted(object arg) {
            if ((this.TimeGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TimeGetRequestCompleted(this, new TimeGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/AreasGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AreasGetResponse AreasGetRequest(string url, string key, string secret, string session, AreasGetRequest request) {
            object[] results = this.Invoke("AreasGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((AreasGetResponse)(results[0]));
        }
        
        public void AreasGetRequestAsync(string url, string key, string secret, string session, AreasGetRequest request) {
            this.AreasGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void AreasGetRequestAsync(string url, string key, string secret, string session, AreasGetRequest request, object userState) {
            if ((this.AreasGetRequestOperationCompleted == null)) {
                this.AreasGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAreasGetRequestOperationCompleted);
            }
            this.InvokeAsync("AreasGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.AreasGetRequestOperationCompleted, userState);
        }
        
        private void OnAreasGetRequestOperationCompleted(object arg) {
            if ((this.AreasGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AreasGetRequestCompleted(this, new AreasGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/LogisticsCompaniesGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogisticsCompaniesGetResponse LogisticsCompaniesGetRequest(string url, string key, string secret, string session, LogisticsCompaniesGetRequest request) {
            object[] results = this.Invoke("LogisticsCompaniesGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((LogisticsCompaniesGetResponse)(results[0]));
        }
        
        public void LogisticsCompaniesGetRequestAsync(string url, string key, string secret, string session, LogisticsCompaniesGetRequest request) {
            this.LogisticsCompaniesGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void LogisticsCompaniesGetRequestAsync(string url, string key, string secret, string session, LogisticsCompaniesGetRequest request, object userState) {
            if ((this.LogisticsCompaniesGetRequestOperationCompleted == null)) {
                this.LogisticsCompaniesGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogisticsCompaniesGetRequestOperationCompleted);
            }
            this.InvokeAsync("LogisticsCompaniesGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.LogisticsCompaniesGetRequestOperationCompleted, userState);
        }
        
        private void OnLogisticsCompaniesGetRequestOperationCompleted(object arg) {
            if ((this.LogisticsCompaniesGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogisticsCompaniesGetRequestCompleted(this, new LogisticsCompaniesGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/TradeShippingaddressUpdateRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TradeShippingaddressUpdateResponse TradeShippingaddressUpdateRequest(string url, string key, string secret, string session, TradeShippingaddressUpdateRequest request) {
            object[] results = this.Invoke("TradeShippingaddressUpdateRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((TradeShippingaddressUpdateResponse)(results[0]));
        }
        
        public void TradeShippingaddressUpdateRequestAsync(string url, string key, string secret, string session, TradeShippingaddressUpdateRequest request) {
            this.TradeShippingaddressUpdateRequestAsync(url, key, secret, session, request, null);
        }
        
        public void TradeShippingaddressUpdateRequestAsync(string url, string key, string secret, string session, TradeShippingaddressUpdateRequest request, object userState) {
            if ((this.TradeShippingaddressUpdateRequestOperationCompleted == null)) {
                this.TradeShippingaddressUpdateRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTradeShippingaddressUpdateRequestOperationCompleted);
            }
            this.InvokeAsync("TradeShippingaddressUpdateRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.TradeShippingaddressUpdateRequestOperationCompleted, userState);
        }
        
        private void OnTradeShippingaddressUpdateRequestOperationCompleted(object arg) {
            if ((this.TradeShippingaddressUpdateRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TradeShippingaddressUpdateRequestCompleted(this, new TradeShippingaddressUpdateRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/LogisticsDummySendRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogisticsDummySendResponse LogisticsDummySendRequest(string url, string key, string secret, string session, LogisticsDummySendRequest request) {
            object[] results = this.Invoke("LogisticsDummySendRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((LogisticsDummySendResponse)(results[0]));
        }
        
        public void LogisticsDummySendRequestAsync(string url, string key, string secret, string session, LogisticsDummySendRequest request) {
            this.LogisticsDummySendRequestAsync(url, key, secret, session, request, null);
        }
        
        public void LogisticsDummySendRequestAsync(string url, string key, string secret, string session, LogisticsDummySendRequest request, object userState) {
            if ((this.LogisticsDummySendRequestOperationCompleted == null)) {
                this.LogisticsDummySendRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogisticsDummySendRequestOperationCompleted);
            }
            this.InvokeAsync("LogisticsDummySendRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.LogisticsDummySendRequestOperationCompleted, userState);
        }
        
        private void OnLogisticsDummySendRequestOperationCompleted(object arg) {
            if ((this.LogisticsDummySendRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogisticsDummySendRequestCompleted(this, new LogisticsDummySendRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/LogisticsOnlineSendRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogisticsOnlineSendResponse LogisticsOnlineSendRequest(string url, string key, string secret, string session, LogisticsOnlineSendRequest request) {
            object[] results = this.Invoke("LogisticsOnlineSendRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((LogisticsOnlineSendResponse)(results[0]));
        }
        
        public void LogisticsOnlineSendRequestAsync(string url, string key, string secret, string session, LogisticsOnlineSendRequest request) {
            this.LogisticsOnlineSendRequestAsync(url, key, secret, session, request, null);
        }
        
        public void LogisticsOnlineSendRequestAsync(string url, string key, string secret, string session, LogisticsOnlineSendRequest request, object userState) {
            if ((this.LogisticsOnlineSendRequestOperationCompleted == null)) {
                this.LogisticsOnlineSendRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogisticsOnlineSendRequestOperationCompleted);
            }
            this.InvokeAsync("LogisticsOnlineSendRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.LogisticsOnlineSendRequestOperationCompleted, userState);
        }
        
        private void OnLogisticsOnlineSendRequestOperationCompleted(object arg) {
            if ((this.LogisticsOnlineSendRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogisticsOnlineSendRequestCompleted(this, new LogisticsOnlineSendRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/LogisticsOfflineSendRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogisticsOfflineSendResponse LogisticsOfflineSendRequest(string url, string key, string secret, string session, LogisticsOfflineSendRequest request) {
            object[] results = this.Invoke("LogisticsOfflineSendRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((LogisticsOfflineSendResponse)(results[0]));
        }
        
        public void LogisticsOfflineSendRequestAsync(string url, string key, string secret, string session, LogisticsOfflineSendRequest request) {
            this.LogisticsOfflineSendRequestAsync(url, key, secret, session, request, null);
        }
        
        public void LogisticsOfflineSendRequestAsync(string url, string key, string secret, string session, LogisticsOfflineSendRequest request, object userState) {
            if ((this.LogisticsOfflineSendRequestOperationCompleted == null)) {
                this.LogisticsOfflineSendRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogisticsOfflineSendRequestOperationCompleted);
            }
            this.InvokeAsync("LogisticsOfflineSendRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.LogisticsOfflineSendRequestOperationCompleted, userState);
        }
        
        private void OnLogisticsOfflineSendRequestOperationCompleted(object arg) {
            if ((this.LogisticsOfflineSendRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogisticsOfflineSendRequestCompleted(this, new LogisticsOfflineSendRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/LogisticsPartnersGetRequest", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogisticsPartnersGetResponse LogisticsPartnersGetRequest(string url, string key, string secret, string session, LogisticsPartnersGetRequest request) {
            object[] results = this.Invoke("LogisticsPartnersGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request});
            return ((LogisticsPartnersGetResponse)(results[0]));
        }
        
        public void LogisticsPartnersGetRequestAsync(string url, string key, string secret, string session, LogisticsPartnersGetRequest request) {
            this.LogisticsPartnersGetRequestAsync(url, key, secret, session, request, null);
        }
        
        public void LogisticsPartnersGetRequestAsync(string url, string key, string secret, string session, LogisticsPartnersGetRequest request, object userState) {
            if ((this.LogisticsPartnersGetRequestOperationCompleted == null)) {
                this.LogisticsPartnersGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogisticsPartnersGetRequestOperationCompleted);
            }
            this.InvokeAsync("LogisticsPartnersGetRequest", new object[] {
                        url,
                        key,
                        secret,
                        session,
                        request}, this.LogisticsPartnersGetRequestOperationCompleted, userState);
        }
        
        private void OnLogisticsPartnersGetRequestOperationCompleted(object arg) {
            if ((this.LogisticsPartnersGetRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogisticsPartnersGetRequestCompleted(this, new LogisticsPartnersGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetNeedRefreshTokenFlag", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetNeedRefreshTokenFlag() {
            object[] results = this.Invoke("GetNeedRefreshTokenFlag", new object[0]);
            return ((bool)(results[0]));
        }
        
        public void GetNeedRefreshTokenFlagAsync() {
            this.GetNeedRefreshTokenFlagAsync(null);
        }
        
        public void GetNeedRefreshTokenFlagAsync(object userState) {
            if ((this.GetNeedRefreshTokenFlagOperationCompleted == null)) {
                this.GetNeedRefreshTokenFlagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNeedRefreshTokenFlagOperationCompleted);
            }
            this.InvokeAsync("GetNeedRefreshTokenFlag", new object[0], this.GetNeedRefreshTokenFlagOperationCompleted, userState);
        }
        
        private void OnGetNeedRefreshTokenFlagOperationCompleted(object arg) {
            if ((this.GetNeedRefreshTokenFlagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNeedRefreshTokenFlagCompleted(this, new GetNeedRefreshTokenFlagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetWhetherRefreshTokenFlag", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetWhetherRefreshTokenFlag(string app) {
            object[] results = this.Invoke("GetWhetherRefreshTokenFlag", new object[] {
                        app});
            return ((bool)(results[0]));
        }
        
        public void GetWhetherRefreshTokenFlagAsync(string app) {
            this.GetWhetherRefreshTokenFlagAsync(app, null);
        }
        
        public void GetWhetherRefreshTokenFlagAsync(string app, object userState) {
            if ((this.GetWhetherRefreshTokenFlagOperationCompleted == null)) {
                this.GetWhetherRefreshTokenFlagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWhetherRefreshTokenFlagOperationCompleted);
            }
            this.InvokeAsync("GetWhetherRefreshTokenFlag", new object[] {
                        app}, this.GetWhetherRefreshTokenFlagOperationCompleted, userState);
        }
        
        private void OnGetWhetherRefreshTokenFlagOperationCompleted(object arg) {
            if ((this.GetWhetherRefreshTokenFlagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWhetherRefreshTokenFlagCompleted(this, new GetWhetherRefreshTokenFlagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetDataSourceFrom", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDataSourceFrom() {
            object[] results = this.Invoke("GetDataSourceFrom", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetDataSourceFromAsync() {
            this.GetDataSourceFromAsync(null);
        }
        
        public void GetDataSourceFromAsync(object userState) {
            if ((this.GetDataSourceFromOperationCompleted == null)) {
                this.GetDataSourceFromOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataSourceFromOperationCompleted);
            }
            this.InvokeAsync("GetDataSourceFrom", new object[0], this.GetDataSourceFromOperationCompleted, userState);
        }
        
        private void OnGetDataSourceFromOperationCompleted(object arg) {
            if ((this.GetDataSourceFromCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataSourceFromCompleted(this, new GetDataSourceFromCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetAreaVersion", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAreaVersion() {
            object[] results = this.Invoke("GetAreaVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetAreaVersionAsync() {
            this.GetAreaVersionAsync(null);
        }
        
        public void GetAreaVersionAsync(object userState) {
            if ((this.GetAreaVersionOperationCompleted == null)) {
                this.GetAreaVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAreaVersionOperationCompleted);
            }
            this.InvokeAsync("GetAreaVersion", new object[0], this.GetAreaVersionOperationCompleted, userState);
        }
        
        private void OnGetAreaVersionOperationCompleted(object arg) {
            if ((this.GetAreaVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAreaVersionCompleted(this, new GetAreaVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetErrorLoginUri", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetErrorLoginUri() {
            object[] results = this.Invoke("GetErrorLoginUri", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetErrorLoginUriAsync() {
            this.GetErrorLoginUriAsync(null);
        }
        
        public void GetErrorLoginUriAsync(object userState) {
            if ((this.GetErrorLoginUriOperationCompleted == null)) {
                this.GetErrorLoginUriOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetErrorLoginUriOperationCompleted);
            }
            this.InvokeAsync("GetErrorLoginUri", new object[0], this.GetErrorLoginUriOperationCompleted, userState);
        }
        
        private void OnGetErrorLoginUriOperationCompleted(object arg) {
            if ((this.GetErrorLoginUriCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetErrorLoginUriCompleted(this, new GetErrorLoginUriCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetDataSourceFromFlag", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDataSourceFromFlag(string app) {
            object[] results = this.Invoke("GetDataSourceFromFlag", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetDataSourceFromFlagAsync(string app) {
            this.GetDataSourceFromFlagAsync(app, null);
        }
        
        public void GetDataSourceFromFlagAsync(string app, object userState) {
            if ((this.GetDataSourceFromFlagOperationCompleted == null)) {
                this.GetDataSourceFromFlagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataSourceFromFlagOperationCompleted);
            }
            this.InvokeAsync("GetDataSourceFromFlag", new object[] {
                        app}, this.GetDataSourceFromFlagOperationCompleted, userState);
        }
        
        private void OnGetDataSourceFromFlagOperationCompleted(object arg) {
            if ((this.GetDataSourceFromFlagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataSourceFromFlagCompleted(this, new GetDataSourceFromFlagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetTopServiceSource", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTopServiceSource(string app) {
            object[] results = this.Invoke("GetTopServiceSource", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetTopServiceSourceAsync(string app) {
            this.GetTopServiceSourceAsync(app, null);
        }
        
        public void GetTopServiceSourceAsync(string app, object userState) {
            if ((this.GetTopServiceSourceOperationCompleted == null)) {
                this.GetTopServiceSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTopServiceSourceOperationCompleted);
            }
            this.InvokeAsync("GetTopServiceSource", new object[] {
                        app}, this.GetTopServiceSourceOperationCompleted, userState);
        }
        
        private void OnGetTopServiceSourceOperationCompleted(object arg) {
            if ((this.GetTopServiceSourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTopServiceSourceCompleted(this, new GetTopServiceSourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetWhetherCheckExpiredFlag", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetWhetherCheckExpiredFlag(string app) {
            object[] results = this.Invoke("GetWhetherCheckExpiredFlag", new object[] {
                        app});
            return ((bool)(results[0]));
        }
        
        public void GetWhetherCheckExpiredFlagAsync(string app) {
            this.GetWhetherCheckExpiredFlagAsync(app, null);
        }
        
        public void GetWhetherCheckExpiredFlagAsync(string app, object userState) {
            if ((this.GetWhetherCheckExpiredFlagOperationCompleted == null)) {
                this.GetWhetherCheckExpiredFlagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWhetherCheckExpiredFlagOperationCompleted);
            }
            this.InvokeAsync("GetWhetherCheckExpiredFlag", new object[] {
                        app}, this.GetWhetherCheckExpiredFlagOperationCompleted, userState);
        }
        
        private void OnGetWhetherCheckExpiredFlagOperationCompleted(object arg) {
            if ((this.GetWhetherCheckExpiredFlagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWhetherCheckExpiredFlagCompleted(this, new GetWhetherCheckExpiredFlagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetWhetherAlwaysUpdateData", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetWhetherAlwaysUpdateData(string app) {
            object[] results = this.Invoke("GetWhetherAlwaysUpdateData", new object[] {
                        app});
            return ((bool)(results[0]));
        }
        
        public void GetWhetherAlwaysUpdateDataAsync(string app) {
            this.GetWhetherAlwaysUpdateDataAsync(app, null);
        }
        
        public void GetWhetherAlwaysUpdateDataAsync(string app, object userState) {
            if ((this.GetWhetherAlwaysUpdateDataOperationCompleted == null)) {
                this.GetWhetherAlwaysUpdateDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWhetherAlwaysUpdateDataOperationCompleted);
            }
            this.InvokeAsync("GetWhetherAlwaysUpdateData", new object[] {
                        app}, this.GetWhetherAlwaysUpdateDataOperationCompleted, userState);
        }
        
        private void OnGetWhetherAlwaysUpdateDataOperationCompleted(object arg) {
            if ((this.GetWhetherAlwaysUpdateDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWhetherAlwaysUpdateDataCompleted(this, new GetWhetherAlwaysUpdateDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetCheckWhetherExpiredFlag", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetCheckWhetherExpiredFlag() {
            object[] results = this.Invoke("GetCheckWhetherExpiredFlag", new object[0]);
            return ((bool)(results[0]));
        }
        
        public void GetCheckWhetherExpiredFlagAsync() {
            this.GetCheckWhetherExpiredFlagAsync(null);
        }
        
        public void GetCheckWhetherExpiredFlagAsync(object userState) {
            if ((this.GetCheckWhetherExpiredFlagOperationCompleted == null)) {
                this.GetCheckWhetherExpiredFlagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCheckWhetherExpiredFlagOperationCompleted);
            }
            this.InvokeAsync("GetCheckWhetherExpiredFlag", new object[0], this.GetCheckWhetherExpiredFlagOperationCompleted, userState);
        }
        
        private void OnGetCheckWhetherExpiredFlagOperationCompleted(object arg) {
            if ((this.GetCheckWhetherExpiredFlagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCheckWhetherExpiredFlagCompleted(this, new GetCheckWhetherExpiredFlagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetAppKey", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppKey(string app) {
            object[] results = this.Invoke("GetAppKey", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetAppKeyAsync(string app) {
            this.GetAppKeyAsync(app, null);
        }
        
        public void GetAppKeyAsync(string app, object userState) {
            if ((this.GetAppKeyOperationCompleted == null)) {
                this.GetAppKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppKeyOperationCompleted);
            }
            this.InvokeAsync("GetAppKey", new object[] {
                        app}, this.GetAppKeyOperationCompleted, userState);
        }
        
        private void OnGetAppKeyOperationCompleted(object arg) {
            if ((this.GetAppKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppKeyCompleted(this, new GetAppKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetArticleCode", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetArticleCode(string app, string parameter) {
            object[] results = this.Invoke("GetArticleCode", new object[] {
                        app,
                        parameter});
            return ((string)(results[0]));
        }
        
        public void GetArticleCodeAsync(string app, string parameter) {
            this.GetArticleCodeAsync(app, parameter, null);
        }
        
        public void GetArticleCodeAsync(string app, string parameter, object userState) {
            if ((this.GetArticleCodeOperationCompleted == null)) {
                this.GetArticleCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetArticleCodeOperationCompleted);
            }
            this.InvokeAsync("GetArticleCode", new object[] {
                        app,
                        parameter}, this.GetArticleCodeOperationCompleted, userState);
        }
        
        private void OnGetArticleCodeOperationCompleted(object arg) {
            if ((this.GetArticleCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetArticleCodeCompleted(this, new GetArticleCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetAppSecret", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppSecret(string app) {
            object[] results = this.Invoke("GetAppSecret", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetAppSecretAsync(string app) {
            this.GetAppSecretAsync(app, null);
        }
        
        public void GetAppSecretAsync(string app, object userState) {
            if ((this.GetAppSecretOperationCompleted == null)) {
                this.GetAppSecretOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppSecretOperationCompleted);
            }
            this.InvokeAsync("GetAppSecret", new object[] {
                        app}, this.GetAppSecretOperationCompleted, userState);
        }
        
        private void OnGetAppSecretOperationCompleted(object arg) {
            if ((this.GetAppSecretCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppSecretCompleted(this, new GetAppSecretCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetAuthorizeUrl", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAuthorizeUrl(string app) {
            object[] results = this.Invoke("GetAuthorizeUrl", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetAuthorizeUrlAsync(string app) {
            this.GetAuthorizeUrlAsync(app, null);
        }
        
        public void GetAuthorizeUrlAsync(string app, object userState) {
            if ((this.GetAuthorizeUrlOperationCompleted == null)) {
                this.GetAuthorizeUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAuthorizeUrlOperationCompleted);
            }
            this.InvokeAsync("GetAuthorizeUrl", new object[] {
                        app}, this.GetAuthorizeUrlOperationCompleted, userState);
        }
        
        private void OnGetAuthorizeUrlOperationCompleted(object arg) {
            if ((this.GetAuthorizeUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAuthorizeUrlCompleted(this, new GetAuthorizeUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetRedirectUrl", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRedirectUrl(string app) {
            object[] results = this.Invoke("GetRedirectUrl", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetRedirectUrlAsync(string app) {
            this.GetRedirectUrlAsync(app, null);
        }
        
        public void GetRedirectUrlAsync(string app, object userState) {
            if ((this.GetRedirectUrlOperationCompleted == null)) {
                this.GetRedirectUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRedirectUrlOperationCompleted);
            }
            this.InvokeAsync("GetRedirectUrl", new object[] {
                        app}, this.GetRedirectUrlOperationCompleted, userState);
        }
        
        private void OnGetRedirectUrlOperationCompleted(object arg) {
            if ((this.GetRedirectUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRedirectUrlCompleted(this, new GetRedirectUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetRefreshTokenUrl", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRefreshTokenUrl(string app) {
            object[] results = this.Invoke("GetRefreshTokenUrl", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetRefreshTokenUrlAsync(string app) {
            this.GetRefreshTokenUrlAsync(app, null);
        }
        
        public void GetRefreshTokenUrlAsync(string app, object userState) {
            if ((this.GetRefreshTokenUrlOperationCompleted == null)) {
                this.GetRefreshTokenUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRefreshTokenUrlOperationCompleted);
            }
            this.InvokeAsync("GetRefreshTokenUrl", new object[] {
                        app}, this.GetRefreshTokenUrlOperationCompleted, userState);
        }
        
        private void OnGetRefreshTokenUrlOperationCompleted(object arg) {
            if ((this.GetRefreshTokenUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRefreshTokenUrlCompleted(this, new GetRefreshTokenUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetTokenUrl", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTokenUrl(string app) {
            object[] results = this.Invoke("GetTokenUrl", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetTokenUrlAsync(string app) {
            this.GetTokenUrlAsync(app, null);
        }
        
        public void GetTokenUrlAsync(string app, object userState) {
            if ((this.GetTokenUrlOperationCompleted == null)) {
                this.GetTokenUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTokenUrlOperationCompleted);
            }
            this.InvokeAsync("GetTokenUrl", new object[] {
                        app}, this.GetTokenUrlOperationCompleted, userState);
        }
        
        private void OnGetTokenUrlOperationCompleted(object arg) {
            if ((this.GetTokenUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTokenUrlCompleted(this, new GetTokenUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetTopURL", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTopURL(string app) {
            object[] results = this.Invoke("GetTopURL", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetTopURLAsync(string app) {
            this.GetTopURLAsync(app, null);
        }
        
        public void GetTopURLAsync(string app, object userState) {
            if ((this.GetTopURLOperationCompleted == null)) {
                this.GetTopURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTopURLOperationCompleted);
            }
            this.InvokeAsync("GetTopURL", new object[] {
                        app}, this.GetTopURLOperationCompleted, userState);
        }
        
        private void OnGetTopURLOperationCompleted(object arg) {
            if ((this.GetTopURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTopURLCompleted(this, new GetTopURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetServiceUrl", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetServiceUrl(string app) {
            object[] results = this.Invoke("GetServiceUrl", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetServiceUrlAsync(string app) {
            this.GetServiceUrlAsync(app, null);
        }
        
        public void GetServiceUrlAsync(string app, object userState) {
            if ((this.GetServiceUrlOperationCompleted == null)) {
                this.GetServiceUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceUrlOperationCompleted);
            }
            this.InvokeAsync("GetServiceUrl", new object[] {
                        app}, this.GetServiceUrlOperationCompleted, userState);
        }
        
        private void OnGetServiceUrlOperationCompleted(object arg) {
            if ((this.GetServiceUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceUrlCompleted(this, new GetServiceUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetOrderAddress", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetOrderAddress(string app) {
            object[] results = this.Invoke("GetOrderAddress", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetOrderAddressAsync(string app) {
            this.GetOrderAddressAsync(app, null);
        }
        
        public void GetOrderAddressAsync(string app, object userState) {
            if ((this.GetOrderAddressOperationCompleted == null)) {
                this.GetOrderAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderAddressOperationCompleted);
            }
            this.InvokeAsync("GetOrderAddress", new object[] {
                        app}, this.GetOrderAddressOperationCompleted, userState);
        }
        
        private void OnGetOrderAddressOperationCompleted(object arg) {
            if ((this.GetOrderAddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderAddressCompleted(this, new GetOrderAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetVersions", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVersions(string app) {
            object[] results = this.Invoke("GetVersions", new object[] {
                        app});
            return ((string)(results[0]));
        }
        
        public void GetVersionsAsync(string app) {
            this.GetVersionsAsync(app, null);
        }
        
        public void GetVersionsAsync(string app, object userState) {
            if ((this.GetVersionsOperationCompleted == null)) {
                this.GetVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionsOperationCompleted);
            }
            this.InvokeAsync("GetVersions", new object[] {
                        app}, this.GetVersionsOperationCompleted, userState);
        }
        
        private void OnGetVersionsOperationCompleted(object arg) {
            if ((this.GetVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVersionsCompleted(this, new GetVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetSqlScriptVersions", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetSqlScriptVersions(string app) {
            object[] results = this.Invoke("GetSqlScriptVersions", new object[] {
                        app});
            return ((string[])(results[0]));
        }
        
        public void GetSqlScriptVersionsAsync(string app) {
            this.GetSqlScriptVersionsAsync(app, null);
        }
        
        public void GetSqlScriptVersionsAsync(string app, object userState) {
            if ((this.GetSqlScriptVersionsOperationCompleted == null)) {
                this.GetSqlScriptVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSqlScriptVersionsOperationCompleted);
            }
            this.InvokeAsync("GetSqlScriptVersions", new object[] {
                        app}, this.GetSqlScriptVersionsOperationCompleted, userState);
        }
        
        private void OnGetSqlScriptVersionsOperationCompleted(object arg) {
            if ((this.GetSqlScriptVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSqlScriptVersionsCompleted(this, new GetSqlScriptVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.example/GetSqlScript", RequestNamespace="http://service.example/", ResponseNamespace="http://service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSqlScript(string app, string name) {
            object[] results = this.Invoke("GetSqlScript", new object[] {
                        app,
                        name});
            return ((string)(results[0]));
        }
        
        public void GetSqlScriptAsync(string app, string name) {
            this.GetSqlScriptAsync(app, name, null);
        }
        
        public void GetSqlScriptAsync(string app, string name, object userState) {
            if ((this.GetSqlScriptOperationCompleted == null)) {
                this.GetSqlScriptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSqlScriptOperationCompleted);
            }
            this.InvokeAsync("GetSqlScript", new object[] {
                        app,
                        name}, this.GetSqlScriptOperationCompleted, userState);
        }
        
        private void OnGetSqlScriptOperationCompleted(object arg) {
            if ((this.GetSqlScriptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSqlScriptCompleted(this, new GetSqlScriptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
