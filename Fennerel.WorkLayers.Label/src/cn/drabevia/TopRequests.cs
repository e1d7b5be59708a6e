namespace Fennerel.WorkLayers.Label.cn.drabevia {
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class FenxiaoDealerRequisitionorderGetRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class FenxiaoDealerRequisitionorderQueryRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class FenxiaoLoginUserGetRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class FenxiaoOrdersGetRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class ItemsOnsaleGetRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class LogisticsAddressSearchRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class TradeFullinfoGetRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class TradesSoldGetRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class UserGetRequest {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://printservice.example/")]
    public class UserSellerGetRequest {
    }
}
