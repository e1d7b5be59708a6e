namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tradeservice.example/")]
    public class Authorization {
        
        private string userNickField;
        
        private string refreshTokenField;
        
        private long reExpiresInField;
        
        private long r1ExpiresInField;
        
        private long r2ExpiresInField;
        
        private long w1ExpiresInField;
        
        private long w2ExpiresInField;
        
        private string accessTokenField;
        
        private string authorizationCodeField;
        
        private string tokenTypeField;
        
        private long expiresInField;
        
        private bool activeField;
        
        private string userIDField;
        
        private string subUserIDField;
        
        private string subUserNickField;

        /// <remarks/>
        public string UserNick {
            get {
                return this.userNickField;
            }
            set {
                this.userNickField = value;
            }
        }

        /// <remarks/>
        public string RefreshToken {
            get {
                return this.refreshTokenField;
            }
            set {
                this.refreshTokenField = value;
            }
        }

        /// <remarks/>
        public long ReExpiresIn {
            get {
                return this.reExpiresInField;
            }
            set {
                this.reExpiresInField = value;
            }
        }

        /// <remarks/>
        public long R1ExpiresIn {
            get {
                return this.r1ExpiresInField;
            }
            set {
                this.r1ExpiresInField = value;
            }
        }

        /// <remarks/>
        public long R2ExpiresIn {
            get {
                return this.r2ExpiresInField;
            }
            set {
                this.r2ExpiresInField = value;
            }
        }

        /// <remarks/>
        public long W1ExpiresIn {
            get {
                return this.w1ExpiresInField;
            }
            set {
                this.w1ExpiresInField = value;
            }
        }

        /// <remarks/>
        public long W2ExpiresIn {
            get {
                return this.w2ExpiresInField;
            }
            set {
                this.w2ExpiresInField = value;
            }
        }

        /// <remarks/>
        public string AccessToken {
            get {
                return this.accessTokenField;
            }
            set {
                this.accessTokenField = value;
            }
        }

        /// <remarks/>
        public string AuthorizationCode {
            get {
                return this.authorizationCodeField;
            }
            set {
                this.authorizationCodeField = value;
            }
        }

        /// <remarks/>
        public string TokenType {
            get {
                return this.tokenTypeField;
            }
            set {
                this.tokenTypeField = value;
            }
        }

        /// <remarks/>
        public long ExpiresIn {
            get {
                return this.expiresInField;
            }
            set {
                this.expiresInField = value;
            }
        }

        /// <remarks/>
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }

        /// <remarks/>
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }

        /// <remarks/>
        public string SubUserID {
            get {
                return this.subUserIDField;
            }
            set {
                this.subUserIDField = value;
            }
        }

        /// <remarks/>
        public string SubUserNick {
            get {
                return this.subUserNickField;
            }
            set {
                this.subUserNickField = value;
            }
        }
    }
}
