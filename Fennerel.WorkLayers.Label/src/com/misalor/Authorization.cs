using System;
using System.Xml;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace Fennerel.WorkLayers.Label.com.misalor {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
        
        public string UserNick {
            get {
                return this.userNickField;
            }
            set {
                this.userNickField = value;
            }
        }
        
        public string RefreshToken {
            get {
                return this.refreshTokenField;
            }
            set {
                this.refreshTokenField = value;
            }
        }
        
        public long ReExpiresIn {
            get {
                return this.reExpiresInField;
            }
            set {
                this.reExpiresInField = value;
            }
        }
        
        public long R1ExpiresIn {
            get {
                return this.r1ExpiresInField;
            }
            set {
                this.r1ExpiresInField = value;
            }
        }
        
        public long R2ExpiresIn {
            get {
                return this.r2ExpiresInField;
            }
            set {
                this.r2ExpiresInField = value;
            }
        }
        
        public long W1ExpiresIn {
            get {
                return this.w1ExpiresInField;
            }
            set {
                this.w1ExpiresInField = value;
            }
        }
        
        public long W2ExpiresIn {
            get {
                return this.w2ExpiresInField;
            }
            set {
                this.w2ExpiresInField = value;
            }
        }
        
        public string AccessToken {
            get {
                return this.accessTokenField;
            }
            set {
                this.accessTokenField = value;
            }
        }
        
        public string AuthorizationCode {
            get {
                return this.authorizationCodeField;
            }
            set {
                this.authorizationCodeField = value;
            }
        }
        
        public string TokenType {
            get {
                return this.tokenTypeField;
            }
            set {
                this.tokenTypeField = value;
            }
        }
        
        public long ExpiresIn {
            get {
                return this.expiresInField;
            }
            set {
                this.expiresInField = value;
            }
        }
        
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        public string SubUserID {
            get {
                return this.subUserIDField;
            }
            set {
                this.subUserIDField = value;
            }
        }
        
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
