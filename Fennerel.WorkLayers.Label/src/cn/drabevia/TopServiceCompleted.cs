namespace Fennerel.WorkLayers.Label.cn.drabevia {
    
    /// <remarks/>
    public delegate void AreasGetRequestCompletedEventHandler(object sender, AreasGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class AreasGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Internal, so only code in this assembly can build these args. The base class exposes
        /// exception as Error, cancelled as Cancelled and userState unchanged as UserState for the
        /// handler.
        /// </summary>
        internal AreasGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void CheckAuthorizedUrlCompletedEventHandler(object sender, CheckAuthorizedUrlCompletedEventArgs e);
    
    /// <remarks/>
    public partial class CheckAuthorizedUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// CheckAuthorizedUrl args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal CheckAuthorizedUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void CheckRegisteredCompletedEventHandler(object sender, CheckRegisteredCompletedEventArgs e);
    
    /// <remarks/>
    public partial class CheckRegisteredCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// CheckRegistered args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal CheckRegisteredCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void ExtractAuthorizationCompletedEventHandler(object sender, ExtractAuthorizationCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ExtractAuthorizationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// ExtractAuthorization args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal ExtractAuthorizationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void FenxiaoDealerRequisitionorderGetRequestCompletedEventHandler(object sender, FenxiaoDealerRequisitionorderGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class FenxiaoDealerRequisitionorderGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// FenxiaoDealerRequisitionorderGetRequest args: only this assembly can build them; the
        /// base keeps exception, cancelled and userState.
        /// </summary>
        internal FenxiaoDealerRequisitionorderGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void FenxiaoDealerRequisitionorderQueryRequestCompletedEventHandler(object sender, FenxiaoDealerRequisitionorderQueryRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class FenxiaoDealerRequisitionorderQueryRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// FenxiaoDealerRequisitionorderQueryRequest args: only this assembly can build them; the
        /// base keeps exception, cancelled and userState.
        /// </summary>
        internal FenxiaoDealerRequisitionorderQueryRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void FenxiaoLoginUserGetRequestCompletedEventHandler(object sender, FenxiaoLoginUserGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class FenxiaoLoginUserGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// FenxiaoLoginUserGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal FenxiaoLoginUserGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void FenxiaoOrdersGetRequestCompletedEventHandler(object sender, FenxiaoOrdersGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class FenxiaoOrdersGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// FenxiaoOrdersGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal FenxiaoOrdersGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void FenxiaoProductSkusGetRequestCompletedEventHandler(object sender, FenxiaoProductSkusGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class FenxiaoProductSkusGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// FenxiaoProductSkusGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal FenxiaoProductSkusGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void FenxiaoProductsGetRequestCompletedEventHandler(object sender, FenxiaoProductsGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class FenxiaoProductsGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// FenxiaoProductsGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal FenxiaoProductsGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetAppKeyCompletedEventHandler(object sender, GetAppKeyCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetAppKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetAppKey args: only this assembly can build them; the base keeps exception, cancelled
        /// and userState.
        /// </summary>
        internal GetAppKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetAppSecretCompletedEventHandler(object sender, GetAppSecretCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetAppSecretCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetAppSecret args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetAppSecretCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetAreaVersionCompletedEventHandler(object sender, GetAreaVersionCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetAreaVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetAreaVersion args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetAreaVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetArticleCodeCompletedEventHandler(object sender, GetArticleCodeCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetArticleCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetArticleCode args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetArticleCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetAuthorizeUrlCompletedEventHandler(object sender, GetAuthorizeUrlCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetAuthorizeUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetAuthorizeUrl args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetAuthorizeUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetCheckWhetherExpiredFlagCompletedEventHandler(object sender, GetCheckWhetherExpiredFlagCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetCheckWhetherExpiredFlagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetCheckWhetherExpiredFlag args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal GetCheckWhetherExpiredFlagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetDataSourceFromCompletedEventHandler(object sender, GetDataSourceFromCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetDataSourceFromCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetDataSourceFrom args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetDataSourceFromCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetDataSourceFromFlagCompletedEventHandler(object sender, GetDataSourceFromFlagCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetDataSourceFromFlagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetDataSourceFromFlag args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetDataSourceFromFlagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetErrorLoginUriCompletedEventHandler(object sender, GetErrorLoginUriCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetErrorLoginUriCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetErrorLoginUri args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetErrorLoginUriCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetNeedRefreshTokenFlagCompletedEventHandler(object sender, GetNeedRefreshTokenFlagCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetNeedRefreshTokenFlagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetNeedRefreshTokenFlag args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal GetNeedRefreshTokenFlagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetOrderAddressCompletedEventHandler(object sender, GetOrderAddressCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetOrderAddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetOrderAddress args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetOrderAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetRedirectUrlCompletedEventHandler(object sender, GetRedirectUrlCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetRedirectUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetRedirectUrl args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetRedirectUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetRefreshTokenUrlCompletedEventHandler(object sender, GetRefreshTokenUrlCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetRefreshTokenUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetRefreshTokenUrl args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetRefreshTokenUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetServiceUrlCompletedEventHandler(object sender, GetServiceUrlCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetServiceUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetServiceUrl args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetServiceUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetSqlScriptCompletedEventHandler(object sender, GetSqlScriptCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetSqlScriptCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetSqlScript args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetSqlScriptCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetSqlScriptVersionsCompletedEventHandler(object sender, GetSqlScriptVersionsCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetSqlScriptVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetSqlScriptVersions args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetSqlScriptVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetTokenUrlCompletedEventHandler(object sender, GetTokenUrlCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetTokenUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetTokenUrl args: only this assembly can build them; the base keeps exception, cancelled
        /// and userState.
        /// </summary>
        internal GetTokenUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetTopServiceSourceCompletedEventHandler(object sender, GetTopServiceSourceCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetTopServiceSourceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetTopServiceSource args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal GetTopServiceSourceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetTopURLCompletedEventHandler(object sender, GetTopURLCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetTopURLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetTopURL args: only this assembly can build them; the base keeps exception, cancelled
        /// and userState.
        /// </summary>
        internal GetTopURLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetVersionsCompletedEventHandler(object sender, GetVersionsCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetVersions args: only this assembly can build them; the base keeps exception, cancelled
        /// and userState.
        /// </summary>
        internal GetVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetWhetherAlwaysUpdateDataCompletedEventHandler(object sender, GetWhetherAlwaysUpdateDataCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetWhetherAlwaysUpdateDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetWhetherAlwaysUpdateData args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal GetWhetherAlwaysUpdateDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetWhetherCheckExpiredFlagCompletedEventHandler(object sender, GetWhetherCheckExpiredFlagCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetWhetherCheckExpiredFlagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetWhetherCheckExpiredFlag args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal GetWhetherCheckExpiredFlagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void GetWhetherRefreshTokenFlagCompletedEventHandler(object sender, GetWhetherRefreshTokenFlagCompletedEventArgs e);
    
    /// <remarks/>
    public partial class GetWhetherRefreshTokenFlagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// GetWhetherRefreshTokenFlag args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal GetWhetherRefreshTokenFlagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void ItemGetRequestCompletedEventHandler(object sender, ItemGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ItemGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// ItemGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal ItemGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void ItemcatsGetRequestCompletedEventHandler(object sender, ItemcatsGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ItemcatsGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// ItemcatsGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal ItemcatsGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void ItempropvaluesGetRequestCompletedEventHandler(object sender, ItempropvaluesGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ItempropvaluesGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// ItempropvaluesGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal ItempropvaluesGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void ItemsOnsaleGetRequestCompletedEventHandler(object sender, ItemsOnsaleGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ItemsOnsaleGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// ItemsOnsaleGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal ItemsOnsaleGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void LogisticsAddressSearchRequestCompletedEventHandler(object sender, LogisticsAddressSearchRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogisticsAddressSearchRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// LogisticsAddressSearchRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal LogisticsAddressSearchRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void LogisticsCompaniesGetRequestCompletedEventHandler(object sender, LogisticsCompaniesGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogisticsCompaniesGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// LogisticsCompaniesGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal LogisticsCompaniesGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void LogisticsDummySendRequestCompletedEventHandler(object sender, LogisticsDummySendRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogisticsDummySendRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// LogisticsDummySendRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal LogisticsDummySendRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void LogisticsOfflineSendRequestCompletedEventHandler(object sender, LogisticsOfflineSendRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogisticsOfflineSendRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// LogisticsOfflineSendRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal LogisticsOfflineSendRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void LogisticsOnlineSendRequestCompletedEventHandler(object sender, LogisticsOnlineSendRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogisticsOnlineSendRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// LogisticsOnlineSendRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal LogisticsOnlineSendRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void LogisticsOrdersDetailGetRequestCompletedEventHandler(object sender, LogisticsOrdersDetailGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogisticsOrdersDetailGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// LogisticsOrdersDetailGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal LogisticsOrdersDetailGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void LogisticsPartnersGetRequestCompletedEventHandler(object sender, LogisticsPartnersGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class LogisticsPartnersGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// LogisticsPartnersGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal LogisticsPartnersGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void RefreshTokenCompletedEventHandler(object sender, RefreshTokenCompletedEventArgs e);
    
    /// <remarks/>
    public partial class RefreshTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// RefreshToken args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal RefreshTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void SellercatsListGetRequestCompletedEventHandler(object sender, SellercatsListGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class SellercatsListGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// SellercatsListGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal SellercatsListGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void ShopGetRequestCompletedEventHandler(object sender, ShopGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class ShopGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// ShopGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal ShopGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void TimeGetRequestCompletedEventHandler(object sender, TimeGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class TimeGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// TimeGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal TimeGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void TradeFullinfoGetRequestCompletedEventHandler(object sender, TradeFullinfoGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class TradeFullinfoGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// TradeFullinfoGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal TradeFullinfoGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void TradeMemoAddRequestCompletedEventHandler(object sender, TradeMemoAddRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class TradeMemoAddRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// TradeMemoAddRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal TradeMemoAddRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void TradeMemoUpdateRequestCompletedEventHandler(object sender, TradeMemoUpdateRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class TradeMemoUpdateRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// TradeMemoUpdateRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal TradeMemoUpdateRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void TradeShippingaddressUpdateRequestCompletedEventHandler(object sender, TradeShippingaddressUpdateRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class TradeShippingaddressUpdateRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// TradeShippingaddressUpdateRequest args: only this assembly can build them; the base
        /// keeps exception, cancelled and userState.
        /// </summary>
        internal TradeShippingaddressUpdateRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void TradesSoldGetRequestCompletedEventHandler(object sender, TradesSoldGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class TradesSoldGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// TradesSoldGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal TradesSoldGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void TradesSoldIncrementGetRequestCompletedEventHandler(object sender, TradesSoldIncrementGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class TradesSoldIncrementGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// TradesSoldIncrementGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal TradesSoldIncrementGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void UserGetRequestCompletedEventHandler(object sender, UserGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class UserGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// UserGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal UserGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void UserSellerGetRequestCompletedEventHandler(object sender, UserSellerGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class UserSellerGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// UserSellerGetRequest args: only this assembly can build them; the base keeps exception,
        /// cancelled and userState.
        /// </summary>
        internal UserSellerGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    public delegate void VasSubscribeGetRequestCompletedEventHandler(object sender, VasSubscribeGetRequestCompletedEventArgs e);
    
    /// <remarks/>
    public partial class VasSubscribeGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// VasSubscribeGetRequest args: only this assembly can build them; the base keeps
        /// exception, cancelled and userState.
        /// </summary>
        internal VasSubscribeGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}
