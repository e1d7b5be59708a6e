/*
 * Keeps the licensing state of one installation: registration number and code, trial start and
 * length, a hardware fingerprint, an asymmetric key, dongle settings and a set of agent contact
 * details. StoreRegisterFile writes that state as a binary record in which most values are
 * preceded by a presence flag, and LoadRegisterFile reads it back in the same order, then reloads
 * the saved key and marks the trial expired once its days run out. Validate combines the license
 * check (signature check or public-key decryption) with checks of the calling assembly name, the
 * entry assembly version, the trial start time and the device or dongle. Hardware identifiers come
 * from WMI queries and dongle data from the Dongle type, and agent details can be overwritten from
 * remote text fetched with WebRequest. Clone deep-copies through BinaryFormatter, which leaves out
 * the key object, dongle, fingerprint cache and thread.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Management;
using System.Reflection;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Fennerel.Safety {
    /// <summary>
    /// 提供注册功能。
    /// </summary>
    [Serializable]
    public class Register : ICloneable {

#region 私有字段定义

        /// <summary>
        /// Whether keys are exported and loaded in encrypted form; it starts true, is persisted,
        /// and LoadRegisterFile passes it to LoadKey when it reloads the saved key.
        /// </summary>
        private bool _IsEncryptedKey = true;
        /// <summary>
        /// Selects the scheme used by ValidateLicense and CreateRegCode; the register file holds it
        /// as a raw Int32 with no presence flag in front.
        /// </summary>
        private LicenseType _Type;

        /// <summary>
        /// Most string fields below come with an ...Effective flag, which the property setter keeps
        /// true exactly when the value is non-empty. StoreRegisterFile writes the flag and then
        /// writes the value only when the flag is set. LoadRegisterFile reads flag and value back
        /// in the same order.
        /// </summary>
        private string _SoftID;
        private bool softIDEffective;

        private string _Version;
        private bool versionEffective;

        private string _DeviceID;
        private bool deviceIDEffective;

        /// <summary>
        /// Tracks whether InitialTime is nonzero; zero is treated as no recorded trial start, so no
        /// time is written to the file.
        /// </summary>
        private bool initialTimeEffective;
        private long _InitialTime;

        /// <summary>
        /// Set by CreateKey and driven by the TempLoadedKey setter; while true, StoreRegisterFile
        /// writes a key string into the record.
        /// </summary>
        private bool asymmetricCryptoEffective;

        /// <summary>
        /// Not serialized, so a Clone starts with no key object until LoadKey or CreateKey runs on
        /// the copy.
        /// </summary>
        [NonSerialized]
        private AsymmetricCrypto _AsymmetricCrypto;

        private bool userNameEffective;
        private string _UserName;

        private bool regCodeEffective;
        private string _RegCode;

        private string _RegName;
        private bool regNameEffective;

        private string _RegNo;
        private bool regNoEffective;

        private string _Culture;
        private bool cultureEffective;

        /// <summary>
        /// Cache for the fingerprint built by GetDeviceID; it is left out of serialization, so a
        /// copy computes its own on first use.
        /// </summary>
        [NonSerialized]
        private string tempDeviceID = null;

        /// <summary>
        /// Key text read from the register file; LoadRegisterFile hands it to LoadKey, and
        /// StoreRegisterFile writes it back when ExportKey yields nothing.
        /// </summary>
        private string _TempLoadedKey;

        /// <summary>
        /// Assembly that called Validate, captured so ValidateSoft can check its name; ValidateSoft
        /// resets it to null when it finishes.
        /// </summary>
        private Assembly calledAssembly;

        /// <summary>
        /// Loaded and stored directly, not through the Expired setter, so reading a file never
        /// raises HasExpired for a value that was already true.
        /// </summary>
        private bool _Expired;
        private int _TryoutDays;

        private string _KeyOfCryptoKey;

        /// <summary>
        /// Starts true; UpdateUserInfo clears it, and LoadRegisterFile applies the trial countdown
        /// only once it is false.
        /// </summary>
        private bool _InitialFlag = true;

        private string _Edition;
        private bool editionEffective;

        private string _AgentID;
        private bool agentIDEffective;

        private bool _IsAgent;
        private bool _ShowRegisterFormFirst;

        private string _AuthorizationType;
        private bool authorizationTypeEffective;

        private string _AgentSoftName;
        private bool agentSoftNameEffective;

        private string _PreRegNo;
        private bool preRegNoEffective;

        private string _AgentWebsite;
        private bool agentWebsiteEffective;

        private string _AgentEMail;
        private bool agentEMailEffective;

        private string _AgentIM;
        private bool agentIMEffective;

        private string _AgentTelephone;
        private bool agentTelephoneEffective;

        private string _AgentCompanyName;
        private bool agentCompanyNameEffective;

        private string _AgentPath;
        private bool agentPathEffective;

        private string _AgentCaption;
        private bool agentCaptionEffective;

        private string _AgentAddress;
        private bool agentAddressEffective;

        private string _AgentRegURL;
        private bool agentRegURLEffective;

        private string _AgentRegCaption;
        private bool agentRegCaptionEffective;

        private string _RemoteInformationURL;
        private bool remoteInformationURLEffective;

        [NonSerialized]
        private Thread thread;

        private string _AgentHelpURL;
        private bool agentHelpURLEffective;

        private string _AgentRegHelpURL;
        private bool agentRegHelpURLEffective;

        /// <summary>
        /// Defaults to RegCodeOrDongle with its flag already set, so the mode is written even if it
        /// was never assigned; the dongle paths run only for the values Dongle and RegCodeOrDongle.
        /// </summary>
        private string _Mode = "RegCodeOrDongle";
        private bool modeEffective = true;

        /// <summary>
        /// Zero means no dongle is configured; every dongle path checks for a nonzero value before
        /// it calls Open.
        /// </summary>
        private int _DongleUID;

        /// <summary>
        /// Not serialized; OnDeserialized creates a new instance because field initializers do not
        /// run for objects built by deserialization.
        /// </summary>
        [NonSerialized]
        private Dongle _Dongle = new Dongle();

        private string _AdvertisingURL;
        private bool advertisingURLEffective;

        /// <summary>
        /// The AgentIcon setter keeps this equal to the array length. It is written ahead of the
        /// bytes so the loader knows how many bytes to read. The logo pair below follows the same
        /// rule.
        /// </summary>
        private byte[] _AgentIcon;
        private int agentIconLength;

        private byte[] _AgentLogo;
        private int agentLogoLength;

#endregion

#region 密钥处理方法

        /// <summary>
        /// 依指定的大小生成一组新的非对称密钥。
        /// </summary>
        /// <param name="size">非对称密钥的大小（以位为单位）的值。</param>
        /// <remarks>Size 属性必须是一个从 384 到 16,384 之间的值。</remarks>
        public void CreateKey( int size ) {
            // Any size of zero or less falls back to the parameterless AsymmetricCrypto
            // constructor; LoadKey relies on this by calling CreateKey(0).
            if ( size <= 0 ) {
                _AsymmetricCrypto = new AsymmetricCrypto();
            } else {
                _AsymmetricCrypto = new AsymmetricCrypto( size );
            }

            // Marks a key as present so StoreRegisterFile writes one, even when no key text was
            // ever loaded from a file.
            asymmetricCryptoEffective = true;
        }

        /// <summary>
        /// 将指定的密钥加载到程序中。
        /// </summary>
        /// <param name="key">要注册到程序中的密钥。</param>
        /// <param name="encrypted">指定参数 key 是否已经经过加密处理。</param>
        public void LoadKey( string key, bool encrypted ) {
            // A null or empty key is ignored entirely: any existing key object stays in place and
            // no new one is created.
            if ( String.IsNullOrEmpty( key ) ) {
                return;
            }

            // Makes sure a key object exists before the text is loaded into it.
            if ( this.AsymmetricCrypto == null ) {
                CreateKey( 0 );
            }

            // Encrypted text is first decrypted with KeyOfCryptoKey. If that gives null or empty
            // (KeyOfCryptoKey missing, or any failure inside DecryptCryptoKey), the key object is
            // left as it was.
            if ( encrypted ) {
                String decrypted = DecryptCryptoKey( key );
                if ( !String.IsNullOrEmpty( decrypted ) ) {
                    this.AsymmetricCrypto.LoadKey( decrypted );
                }
            } else {
                this.AsymmetricCrypto.LoadKey( key );
            }
        }

        /// <summary>
        /// 导出当前注册器所加载的密钥。
        /// </summary>
        /// <param name="privateKey">指定是否导出私钥。</param>
        /// <param name="encrypted">指定是否对密钥加密。</param>
        public string ExportKey( bool privateKey, bool encrypted ) {
            // With no key object there is nothing to export, so callers such as StoreRegisterFile
            // get null and fall back to TempLoadedKey.
            if ( this.AsymmetricCrypto == null ) {
                return null;
            }

            // privateKey chooses whether the private part is requested from AsymmetricCrypto;
            // StoreRegisterFile always passes false.
            String exported = this.AsymmetricCrypto.ExportKey( privateKey );

            // EncryptCryptoKey returns null when KeyOfCryptoKey is missing, holds no private key,
            // or encryption throws, so an encrypted export can come back null.
            if ( encrypted ) {
                return EncryptCryptoKey( exported );
            } else {
                return exported;
            }
        }

        /// <summary>
        /// Persisted as a raw bool, and written after the key in the record; LoadRegisterFile
        /// therefore calls LoadKey only after the whole record has been read.
        /// </summary>
        public bool IsEncryptedKey {
            get {
                return _IsEncryptedKey;
            }
            set {
                _IsEncryptedKey = value;
            }
        }

        /// <summary>
        /// 获取注册加密算法类型。
        /// </summary>
        public LicenseType Type {
            get {
                return _Type;
            }
            // Only the class, subclasses and LoadRegisterFile set the scheme; outside code sees it
            // read-only.
            protected set {
                _Type = value;
            }
        }

        /// <summary>
        /// 获取或设置软件标识。
        /// </summary>
        public string SoftID {
            // ValidateSoft accepts the calling assembly when that assembly's simple name occurs
            // anywhere inside this string.
            get {
                return _SoftID;
            }
            set {
                // The flag changes only when the value changes, and null and empty both clear it,
                // so an empty SoftID is never written to the register file.
                if ( _SoftID != value ) {
                    _SoftID = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        softIDEffective = true;
                    } else {
                        softIDEffective = false;
                    }
                }
            }
        }

        public string Version {
            get {
                return _Version;
            }
            set {
                if ( _Version != value ) {
                    _Version = value;
                    if ( !String.IsNullOrEmpty( value ) ) {
                        versionEffective = true;
                    } else {
                        versionEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the fingerprint recorded by UpdateUserInfo; ValidateDevice compares it with the
        /// fingerprint computed on the current machine.
        /// </summary>
        public string DeviceID {
            get {
                return _DeviceID;
            }
            set {
                if ( _DeviceID != value ) {
                    _DeviceID = value;
                    if ( !String.IsNullOrEmpty( value ) ) {
                        deviceIDEffective = true;
                    } else {
                        deviceIDEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// Holds DateTime.ToBinary of the trial start, as set by UpdateUserInfo; RemainTryoutDays
        /// and Validate turn it back into a time with DateTime.FromBinary.
        /// </summary>
        public long InitialTime {
            get {
                return _InitialTime;
            }
            set {
                if ( _InitialTime != value ) {
                    _InitialTime = value;

                    // Zero clears the flag, so the file carries no start time and a fresh object
                    // that loads the file keeps InitialTime at zero.
                    if ( _InitialTime == 0 ) {
                        initialTimeEffective = false;
                    } else {
                        initialTimeEffective = true;
                    }
                }
            }
        }

        /// <summary>
        /// 获取非对称加密算法的各个密钥。
        /// </summary>
        private AsymmetricCrypto AsymmetricCrypto {
            get {
                return _AsymmetricCrypto;
            }
        }

        /// <summary>
        /// Filled by UpdateUserInfo from the Win32_ComputerSystem user; it is only persisted and is
        /// not part of any check in this class.
        /// </summary>
        public string UserName {
            get {
                return _UserName;
            }
            set {
                if ( _UserName != value ) {
                    _UserName = value;
                    if ( !String.IsNullOrEmpty( value ) ) {
                        userNameEffective = true;
                    } else {
                        userNameEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置一个注册码，用于产生注册。
        /// </summary>
        public string RegCode {
            get {
                // A code read from the dongle takes precedence; the stored field is returned only
                // when GetRegCode gives null or empty, so each read may open the dongle.
                string value = GetRegCode();

                if ( !String.IsNullOrEmpty( value ) ) {

                    return value;
                }

                return _RegCode;
            }

            // Protected; outside code fills the stored code through LoadRegisterFile.
            protected set {
                if ( _RegCode != value ) {
                    _RegCode = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        regCodeEffective = true;
                    } else {
                        regCodeEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the dongle, reads 512 bytes from offset 0, decodes them as UTF-8 and strips
        /// trailing NUL padding. For example, a 40-byte ASCII code followed by 472 zero bytes
        /// yields the 40-character code. Any nonzero ErrorCode after Open or Read returns null, and
        /// RegCode then falls back to its stored field.
        /// </summary>
        protected virtual string GetRegCode() {
            if ( Mode == "Dongle" || Mode == "RegCodeOrDongle" ) {
                if ( DongleUID != 0 ) {
                    _Dongle.Open( 1, DongleUID );
                    if ( _Dongle.ErrorCode == 0 ) {
                        byte[] data = new byte[ 512 ];

                        _Dongle.Read( 0, data );

                        if ( _Dongle.ErrorCode == 0 ) {
                            // Only trailing NULs are removed; NULs inside the data, or other
                            // padding characters, remain part of the code.
                            return System.Text.Encoding.UTF8.GetString( data ).TrimEnd( new char[] { '\0' } );
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Set only inside the class hierarchy or from the register file; it is persisted with its
        /// presence flag and takes no part in validation here.
        /// </summary>
        public string RegName {
            get {
                return _RegName;
            }
            protected set {
                if ( _RegName != value ) {
                    _RegName = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        regNameEffective = true;
                    } else {
                        regNameEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置一个注册名，用于产生注册码。
        /// </summary>
        public string RegNo {
            // A number derived from the dongle overrides the stored one whenever the dongle opens,
            // in the same way as RegCode.
            get {
                string value = GetRegNo();

                if ( !String.IsNullOrEmpty( value ) ) {

                    return value;
                }

                return _RegNo;
            }

            protected set {
                if ( _RegNo != value ) {
                    _RegNo = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        regNoEffective = true;
                    } else {
                        regNoEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// With an open dongle, the number is the MD5 hex of the dongle's DeviceID text, produced
        /// by CreateRegNo(string); nothing is read from dongle memory. A failed Open returns null,
        /// so RegNo falls back to its stored field.
        /// </summary>
        protected virtual string GetRegNo() {
            if ( Mode == "Dongle" || Mode == "RegCodeOrDongle" ) {
                if ( DongleUID != 0 ) {
                    _Dongle.Open( 1, DongleUID );
                    if ( _Dongle.ErrorCode == 0 ) {
                        return CreateRegNo( _Dongle.DeviceID.ToString() );
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 获取或设置区域性。
        /// </summary>
        public String Culture {
            // Persisted with its presence flag; nothing in this class applies it as a culture.
            get {
                return _Culture;
            }
            set {
                if ( _Culture != value ) {
                    _Culture = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        cultureEffective = true;
                    } else {
                        cultureEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// 获取当前注册是否有效。
        /// </summary>
        public bool IsLicensed {
            // Evaluated on every access, so one read can open the dongle twice, once through RegNo
            // and once through RegCode.
            get {
                return ValidateLicense( RegNo, RegCode );
            }
        }

#endregion

#region 序列化方法

        /// <summary>
        /// Records the trial start and the machine identity. Clearing InitialFlag makes the expiry
        /// check in LoadRegisterFile apply from the next load on. Calling this again moves
        /// InitialTime to the current time and restarts the trial count.
        /// </summary>
        public void UpdateUserInfo() {
            DeviceID = GetDeviceID();
            InitialTime = DateTime.Now.ToBinary();
            UserName = GetUserName();
            InitialFlag = false;
        }

        /// <summary>
        /// Joins the CPU, base board and BIOS identifiers with no separator and caches the result
        /// for the object's lifetime. Each part becomes empty when its WMI query fails, so the
        /// fingerprint can shrink. An entirely empty result is not cached and is queried again on
        /// the next call.
        /// </summary>
        protected virtual string GetDeviceID() {
            if ( String.IsNullOrEmpty( tempDeviceID ) ) {
                tempDeviceID = GetCpuID() + GetBaseBoardID() + GetBIOSID();
            }
            return tempDeviceID;
        }

        /// <summary>
        /// Any exception, from a missing file to a truncated or malformed record, is reported as
        /// false; values already applied before the failure stay on the object.
        /// </summary>
        public bool LoadRegisterFile( string file ) {
            try {
                using ( FileStream fs = new FileStream( file, FileMode.Open, FileAccess.Read ) ) {
                    LoadRegisterFile( fs );
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Each field after the first is guarded by Position &lt; Length, so a shorter record ends
        /// early and leaves the remaining properties as they were. The stream must support Position
        /// and Length. Disposing the BinaryReader also closes the stream.
        /// </summary>
        public void LoadRegisterFile( Stream stream ) {
            using ( BinaryReader br = new BinaryReader( stream ) ) {
                if ( stream.CanRead ) {
                    // The read order here must match the write order in StoreRegisterFile field
                    // for field; inserting or moving one field shifts every later read.
                    InitialFlag = br.ReadBoolean();

                    // A string field is a presence flag followed, only when that flag is true, by
                    // the length-prefixed string that BinaryWriter produces.
                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        SoftID = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        Version = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        Culture = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        InitialTime = br.ReadInt64();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        UserName = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        DeviceID = br.ReadString();

                    // Type has no presence flag and is read as a raw Int32, matching the
                    // unconditional write in StoreRegisterFile.
                    if ( stream.Position < stream.Length )
                        Type = ( LicenseType ) br.ReadInt32();

                    // The stored key goes through TempLoadedKey, whose setter marks a key as
                    // present, so a later StoreRegisterFile writes it back.
                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        TempLoadedKey = br.ReadString();

                    // These set the stored fields; the RegNo and RegCode getters can still return
                    // values taken from the dongle instead.
                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        RegNo = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        RegCode = br.ReadString();

                    if ( stream.Position < stream.Length )
                        TryoutDays = br.ReadInt32();

                    // Written into the field directly, bypassing the Expired setter, so no
                    // HasExpired event fires while the record is read.
                    if ( stream.Position < stream.Length )
                        _Expired = br.ReadBoolean();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        Edition = br.ReadString();
                    
                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AuthorizationType = br.ReadString();

                    if ( stream.Position < stream.Length )
                        IsEncryptedKey = br.ReadBoolean();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        Mode = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        PreRegNo = br.ReadString();

                    if ( stream.Position < stream.Length )
                        IsAgent = br.ReadBoolean();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentID = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentSoftName = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentWebsite = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentEMail = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentIM = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentTelephone = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentCompanyName = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentCaption = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentAddress = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentRegURL = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentRegCaption = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentHelpURL = br.ReadString();

                    if ( stream.Position < stream.Length )
                        DongleUID = br.ReadInt32();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AdvertisingURL = br.ReadString();

                    // The icon is a 4-byte length followed by that many raw bytes, and a length
                    // below 1 means no bytes follow. For example, length 1024 followed by 1024
                    // bytes sets AgentIcon, whose setter updates agentIconLength to 1024. A length
                    // at the very end of the stream reads no bytes.
                    if ( stream.Position < stream.Length ) {
                        int length = br.ReadInt32();

                        if ( stream.Position < stream.Length ) {
                            if ( length >= 1 )
                                AgentIcon = br.ReadBytes( length );
                        }
                    }

                    // Same layout and rules as the icon block above.
                    if ( stream.Position < stream.Length ) {
                        int length = br.ReadInt32();

                        if ( stream.Position < stream.Length ) {
                            if ( length >= 1 )
                                AgentLogo = br.ReadBytes( length );
                        }
                    }

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        RegName = br.ReadString();

                    if ( stream.Position < stream.Length )
                        _ShowRegisterFormFirst = br.ReadBoolean();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentRegHelpURL = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        RemoteInformationURL = br.ReadString();

                    if ( stream.Position < stream.Length && br.ReadBoolean() )
                        AgentPath = br.ReadString();
                }
            }

            // Runs after every field is read because IsEncryptedKey comes later in the record than
            // the key. A null or empty TempLoadedKey makes LoadKey do nothing. For an encrypted
            // key, KeyOfCryptoKey must already be available.
            LoadKey( TempLoadedKey, IsEncryptedKey );

            // Example: TryoutDays 30 with InitialTime 31 days ago gives RemainTryoutDays -1, so
            // Expired becomes true and HasExpired fires if it was false. While InitialFlag is
            // still true no expiry is applied.
            if ( !InitialFlag && RemainTryoutDays <= 0 ) {
                Expired = true;
            }
        }

        /// <summary>
        /// Uses KeyOfCryptoKey in a separate AsymmetricCrypto that is disposed afterwards, so the
        /// registration key object is not touched. PublicDecrypt here undoes the PrivateEncrypt in
        /// EncryptCryptoKey. Any exception yields null.
        /// </summary>
        private string DecryptCryptoKey( string key ) {
            try {
                if ( String.IsNullOrEmpty( key ) || String.IsNullOrEmpty( KeyOfCryptoKey ) ) {
                    return null;
                }

                using ( AsymmetricCrypto aCrypto = new AsymmetricCrypto() ) {
                    aCrypto.LoadKey( KeyOfCryptoKey );

                    return aCrypto.PublicDecrypt( key );
                }
            } catch {
                return null;
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file before writing; an exception returns false
        /// and can leave a partly written file behind.
        /// </summary>
        public bool StoreRegisterFile( string file ) {
            try {
                using ( FileStream fs = new FileStream( file, FileMode.Create, FileAccess.Write ) ) {
                    StoreRegisterFile( fs );
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Writes InitialFlag and then each field in the order LoadRegisterFile reads them. Most
        /// fields are a presence flag plus value. Type, TryoutDays, Expired, IsEncryptedKey,
        /// IsAgent, DongleUID, ShowRegisterFormFirst and the two byte-array lengths are written
        /// raw. Disposing the BinaryWriter closes the stream.
        /// </summary>
        public void StoreRegisterFile( Stream stream ) {
            using ( BinaryWriter bw = new BinaryWriter( stream ) ) {
                if ( stream.CanWrite ) {
                    bw.Write( InitialFlag );

                    bw.Write( softIDEffective );
                    if ( softIDEffective ) {
                        bw.Write( SoftID );
                    }

                    bw.Write( versionEffective );
                    if ( versionEffective ) {
                        bw.Write( Version );
                    }

                    bw.Write( cultureEffective );
                    if ( cultureEffective ) {
                        bw.Write( Culture );
                    }

                    bw.Write( initialTimeEffective );
                    if ( initialTimeEffective ) {
                        bw.Write( InitialTime );
                    }

                    bw.Write( userNameEffective );
                    if ( userNameEffective ) {
                        bw.Write( UserName );
                    }

                    bw.Write( deviceIDEffective );
                    if ( deviceIDEffective ) {
                        bw.Write( DeviceID );
                    }

                    // Written with no flag, so the loader always consumes four bytes at this
                    // position.
                    bw.Write( ( Int32 ) Type );

                    // The flag comes before the key text, and the loader reads that text back into
                    // TempLoadedKey.
                    bw.Write( asymmetricCryptoEffective );
                    if ( asymmetricCryptoEffective ) {
                        // 如果用户在其后修改了密钥，那么应该保存所修改的密钥。
                        var exported = ExportKey( false, IsEncryptedKey );

                        // 如果用户没有修改密钥，但是曾经加载过密钥，那么应该保存曾经加载过的密钥。
                        if ( !String.IsNullOrEmpty( exported ) ) {
                            bw.Write( exported );
                        } else {
                            bw.Write( TempLoadedKey );
                        }
                    }

                    // RegNo and RegCode are written through their getters, so when a dongle opens
                    // its values are saved, while the flags still follow the stored fields.
                    bw.Write( regNoEffective );
                    if ( regNoEffective ) {
                        bw.Write( RegNo );
                    }

                    bw.Write( regCodeEffective );
                    if ( regCodeEffective ) {
                        bw.Write( RegCode );
                    }

                    bw.Write( _TryoutDays );
                    bw.Write( _Expired );

                    bw.Write( editionEffective );
                    if ( editionEffective ) {
                        bw.Write( Edition );
                    }

                    bw.Write( authorizationTypeEffective );
                    if ( authorizationTypeEffective )
                        bw.Write( AuthorizationType );

                    // This comes after the key in the record, which is why LoadRegisterFile calls
                    // LoadKey only at the end.
                    bw.Write( IsEncryptedKey );

                    bw.Write( modeEffective );
                    if ( modeEffective )
                        bw.Write( Mode );

                    bw.Write( preRegNoEffective );
                    if ( preRegNoEffective )
                        bw.Write( PreRegNo );

                    bw.Write( IsAgent );

                    bw.Write( agentIDEffective );
                    if ( agentIDEffective )
                        bw.Write( AgentID );

                    bw.Write( agentSoftNameEffective );
                    if ( agentSoftNameEffective )
                        bw.Write( AgentSoftName );

                    bw.Write( agentWebsiteEffective );
                    if ( agentWebsiteEffective )
                        bw.Write( AgentWebsite );

                    bw.Write( agentEMailEffective );
                    if ( agentEMailEffective )
                        bw.Write( AgentEMail );

                    bw.Write( agentIMEffective );
                    if ( agentIMEffective )
                        bw.Write( AgentIM );

                    bw.Write( agentTelephoneEffective );
                    if ( agentTelephoneEffective )
                        bw.Write( AgentTelephone );

                    bw.Write( agentCompanyNameEffective );
                    if ( agentCompanyNameEffective )
                        bw.Write( AgentCompanyName );

                    bw.Write( agentCaptionEffective );
                    if ( agentCaptionEffective )
                        bw.Write( AgentCaption );

                    bw.Write( agentAddressEffective );
                    if ( agentAddressEffective )
                        bw.Write( AgentAddress );

                    bw.Write( agentRegURLEffective );
                    if ( agentRegURLEffective )
                        bw.Write( AgentRegURL );

                    bw.Write( agentRegCaptionEffective );
                    if ( agentRegCaptionEffective )
                        bw.Write( AgentRegCaption );

                    bw.Write( agentHelpURLEffective );
                    if ( agentHelpURLEffective )
                        bw.Write( AgentHelpURL );

                    // Raw Int32 with no flag; zero records that no dongle is configured.
                    bw.Write( DongleUID );

                    bw.Write( advertisingURLEffective );
                    if ( advertisingURLEffective )
                        bw.Write( AdvertisingURL );

                    // A null icon has length 0 here, so only the length is written and no bytes
                    // follow.
                    bw.Write( agentIconLength );
                    if ( agentIconLength >= 1 )
                        bw.Write( AgentIcon );

                    bw.Write( agentLogoLength );
                    if ( agentLogoLength >= 1 )
                        bw.Write( AgentLogo );

                    bw.Write( regNameEffective );
                    if ( regNameEffective )
                        bw.Write( RegName );

                    bw.Write( _ShowRegisterFormFirst );

                    bw.Write( agentRegHelpURLEffective );
                    if ( agentRegHelpURLEffective )
                        bw.Write( AgentRegHelpURL );

                    bw.Write( remoteInformationURLEffective );
                    if ( remoteInformationURLEffective )
                        bw.Write( RemoteInformationURL );

                    bw.Write( agentPathEffective );
                    if ( agentPathEffective )
                        bw.Write( AgentPath );
                }
            }
        }

#endregion

        /// <summary>
        /// 获取或设置从外界加载的私钥，用于构造非对称加密算法。
        /// </summary>
        private string TempLoadedKey {
            // Besides holding the text, the setter drives asymmetricCryptoEffective; assigning
            // null or empty clears that flag even if CreateKey had set it.
            get {
                return _TempLoadedKey;
            }
            set {
                if ( _TempLoadedKey != value ) {
                    _TempLoadedKey = value;

                    if ( !String.IsNullOrEmpty( _TempLoadedKey ) ) {
                        asymmetricCryptoEffective = true;
                    } else {
                        asymmetricCryptoEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// Needs the private part of KeyOfCryptoKey. Without it, or on any exception, it returns
        /// null, ExportKey returns null in turn, and StoreRegisterFile writes TempLoadedKey
        /// instead.
        /// </summary>
        private string EncryptCryptoKey( string key ) {
            try {
                if ( !String.IsNullOrEmpty( KeyOfCryptoKey ) ) {
                    using ( AsymmetricCrypto aCrypto = new AsymmetricCrypto() ) {
                        aCrypto.LoadKey( KeyOfCryptoKey );

                        if ( aCrypto.HasPrivateKey )
                            return aCrypto.PrivateEncrypt( key );
                    }
                }

                return null;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Takes the trimmed SerialNumber of the first Win32_BaseBoard instance; any exception
        /// along the way becomes an empty string.
        /// </summary>
        private string GetBaseBoardID() {
            try {
                String motherboardSerialNumber;

                ManagementObjectSearcher mos = new ManagementObjectSearcher( "SELECT * FROM Win32_BaseBoard" );
                ManagementObjectCollection moc = mos.Get();
                ManagementObjectCollection.ManagementObjectEnumerator moe = moc.GetEnumerator();

                moe.MoveNext();
                motherboardSerialNumber = moe.Current.GetPropertyValue( "SerialNumber" ).ToString().Trim();

                return motherboardSerialNumber;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Takes the trimmed SerialNumber of the first Win32_BIOS instance. It returns null when
        /// there are no instances and empty on an exception; GetDeviceID's concatenation treats
        /// both as adding nothing.
        /// </summary>
        private string GetBIOSID() {
            try {
                String serialNumber = null;

                ManagementClass mc = new ManagementClass( "Win32_BIOS" );
                ManagementObjectCollection moc = mc.GetInstances();
                foreach ( ManagementObject mo in moc ) {
                    serialNumber = mo.Properties[ "SerialNumber" ].Value.ToString().Trim();

                    break;
                }

                return serialNumber;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Takes the trimmed ProcessorId of the first Win32_Processor instance, and empty when
        /// there is none or the query throws.
        /// </summary>
        private string GetCpuID() {
            try {
                String processorID = "";

                ManagementClass mc = new ManagementClass( "Win32_Processor" );
                ManagementObjectCollection moc = mc.GetInstances();
                foreach ( ManagementObject mo in moc ) {
                    processorID = mo.Properties[ "ProcessorId" ].Value.ToString().Trim();

                    break;
                }

                return processorID;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Scans the adapter configurations and takes the MacAddress of the first one with
        /// IPEnabled true; empty when none matches or an exception occurs.
        /// </summary>
        private string GetMacAddress() {
            try {
                String macAddress = "";

                ManagementClass mc = new ManagementClass( "Win32_NetworkAdapterConfiguration" );
                ManagementObjectCollection moc = mc.GetInstances();
                foreach ( ManagementObject mo in moc )
                    if ( ( bool ) mo[ "IPEnabled" ] == true ) {
                        macAddress = mo[ "MacAddress" ].ToString().Trim();
                        break;
                    }

                return macAddress;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Takes the first element of the IpAddress array of the first IP-enabled adapter; empty
        /// when none matches or an exception occurs.
        /// </summary>
        private string GetIPAddress() {
            try {
                String ipAddress = "";

                ManagementClass mc = new ManagementClass( "Win32_NetworkAdapterConfiguration" );
                ManagementObjectCollection moc = mc.GetInstances();
                foreach ( ManagementObject mo in moc )
                    if ( ( bool ) mo[ "IPEnabled" ] == true ) {
                        ipAddress = ( ( System.Array ) ( mo.Properties[ "IpAddress" ].Value ) ).GetValue( 0 ).ToString().Trim();
                        break;
                    }

                return ipAddress;
            } catch {
                return "";
            }
        }

        private string GetDiskID() {
            try {
                //Win32_DiskDrive和Win32_PhysicalMedia在不同的操作系统上得到的序列号可能是不一致的，
                //两者都可以获取Model属性，但是一般来说在XP或2003中Win32_DiskDrive.Model属性和 Win32_PhysicalMedia.Tag属性的都可以表示硬盘型号，
                //如果这两个属性没有型号，则需要用Win32_DiskDrive.SerialNumber属性来替代型号；而在WIN7中，Win32_DiskDrive类返回 型号属性，
                //但是如果硬盘没有序列号，Win32_PhysicalMedia类返回得SerialNumber属性会为null，从而导致异常，这点主要发生在以IDE方式连接的硬盘上。
                //所以在获取硬盘序列号的时候，需要在两个类上都作尝试，并且需要作异常处理。

                string seriesNumber = "";

                ManagementClass mc1 = new ManagementClass( "Win32_PhysicalMedia" );
                ManagementObjectCollection moc1 = mc1.GetInstances();
                foreach ( ManagementObject mo1 in moc1 ) {
                    var obj = mo1.Properties[ "SerialNumber" ].Value;
                    if ( obj != null ) {
                        seriesNumber = obj.ToString().Trim();
                        break;
                    }
                }

                // The serial was trimmed, so a blank serial made only of spaces also falls through
                // to the Model lookup.
                if ( string.IsNullOrEmpty( seriesNumber ) ) {
                    ManagementClass mc2 = new ManagementClass( "Win32_DiskDrive" );
                    ManagementObjectCollection moc2 = mc2.GetInstances();
                    foreach ( ManagementObject mo2 in moc2 ) {
                        var obj = mo2.Properties[ "Model" ].Value;
                        if ( obj != null ) {
                            seriesNumber = obj.ToString().Trim();
                            break;
                        }
                    }
                }

                return seriesNumber;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Walks every Win32_ComputerSystem instance and keeps the last UserName; when that
        /// property is null, ToString throws and the catch returns empty.
        /// </summary>
        private string GetUserName() {
            try {
                String userName = "";

                ManagementClass mc = new ManagementClass( "Win32_ComputerSystem" );
                ManagementObjectCollection moc = mc.GetInstances();
                foreach ( ManagementObject mo in moc ) {
                    userName = mo[ "UserName" ].ToString();
                }

                return userName;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Same pattern as GetUserName, reading SystemType from the last Win32_ComputerSystem
        /// instance.
        /// </summary>
        private string GetSystemType() {
            try {
                String systemType = "";

                ManagementClass mc = new ManagementClass( "Win32_ComputerSystem" );
                ManagementObjectCollection moc = mc.GetInstances();
                foreach ( ManagementObject mo in moc ) {
                    systemType = mo[ "SystemType" ].ToString();
                }

                return systemType;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Same pattern, returning TotalPhysicalMemory as text; empty on any exception.
        /// </summary>
        private string GetTotalPhysicalMemory() {
            try {
                String totalPhysicalMemory = "";

                ManagementClass mc = new ManagementClass( "Win32_ComputerSystem" );
                ManagementObjectCollection moc = mc.GetInstances();
                foreach ( ManagementObject mo in moc ) {
                    totalPhysicalMemory = mo[ "TotalPhysicalMemory" ].ToString();
                }

                return totalPhysicalMemory;
            } catch {
                return "";
            }
        }

        private string GetComputerName() {
            try {
                // GetEnvironmentVariable returns null when the variable is not set, so callers can
                // get null as well as empty.
                return System.Environment.GetEnvironmentVariable( "ComputerName" );
            } catch {
                return "";
            }
        }

        /// <summary>
        /// A null or empty argument fails at once. RSASignature checks license as a signature of
        /// name. RSAEncrypt decrypts license with the key and requires an ordinal match with name.
        /// Any other Type leaves the result false.
        /// </summary>
        public bool ValidateLicense( string name, string license ) {
            if ( String.IsNullOrEmpty( name ) || String.IsNullOrEmpty( license ) ) {
                return false;
            }

            bool validated = false;
            switch ( this.Type ) {
                case LicenseType.RSASignature:

                    validated = AsymmetricCrypto.ValidateSignature( name, license );

                    break;
                case LicenseType.RSAEncrypt:

                    validated = ( AsymmetricCrypto.PublicDecrypt( license ) == name );

                    break;
                case LicenseType.DSAEncrypt:
                    break;
            }

            return validated;
        }

        /// <summary>
        /// Uses the RegNo and RegCode getters, so values taken from the dongle are the ones checked
        /// whenever the dongle opens.
        /// </summary>
        public virtual bool ValidateLicense() {
            return ValidateLicense( RegNo, RegCode );
        }

        /// <summary>
        /// Both signature types produce a signature of name, and both encrypt types produce
        /// PublicEncrypt of name; an unlisted Type gives an empty string. A key object must exist
        /// first, from CreateKey or LoadKey.
        /// </summary>
        public string CreateRegCode( string name ) {
            string regCode = "";

            switch ( Type ) {
                case LicenseType.RSASignature:
                case LicenseType.DSASignature:

                    regCode = AsymmetricCrypto.CreateSignature( name );

                    break;
                case LicenseType.RSAEncrypt:
                case LicenseType.DSAEncrypt:

                    regCode = AsymmetricCrypto.PublicEncrypt( name );

                    break;
            }

            return regCode;
        }

        /// <summary>
        /// Hashes the ASCII bytes of seed with MD5 and returns StringConvert.BinToHex of the
        /// 16-byte digest. Encoding.ASCII turns each non-ASCII character into '?', so seeds that
        /// differ only in such characters give the same number.
        /// </summary>
        public string CreateRegNo( string seed ) {
            byte[] data = System.Text.Encoding.ASCII.GetBytes( seed );

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            return StringConvert.BinToHex( md5.ComputeHash( data ) );
        }

        /// <summary>
        /// Derives the number from the machine fingerprint. If every WMI query failed, the fixed
        /// seed Fallback keeps the result defined, so all such machines share one number.
        /// </summary>
        public virtual string CreateRegNo() {
            string seed = GetDeviceID();

            if ( String.IsNullOrEmpty( seed ) ) {
                seed = "Fallback";
            }

            return CreateRegNo( seed );
        }

        /// <summary>
        /// NoInlining keeps GetCallingAssembly pointing at the actual caller of Validate; if the
        /// method were inlined, the captured assembly could be the caller's caller.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual bool Validate() {
            calledAssembly = Assembly.GetCallingAssembly();

            // The license result is computed first but used only at the end. ValidateSoft must run
            // while calledAssembly still holds this call's caller, because it clears the field.
            bool valid = ValidateLicense();
            if ( !ValidateSoft( SoftID ) ) {
                return false;
            }

            if ( !ValidateVersion( this.Version ) ) {
                return false;
            }

            // The start-time check runs only when the license fails. An InitialTime of zero
            // becomes DateTime.MinValue through FromBinary, and ValidateTime rejects it.
            if ( !valid ) {
                if ( !ValidateTime( DateTime.FromBinary( InitialTime ) ) ) {
                    return false;
                }
            }

            if ( !ValidateDevice( this.DeviceID ) ) {
                return false;
            }

            // Passing every check still returns false when the license is invalid; only a valid
            // license together with all other checks returns true.
            return valid;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual bool ValidateSoft( string name ) {
            try {
                if ( String.IsNullOrEmpty( name ) ) {
                    return false;
                }

                // 添加这个，是为了防止 calledAssembly 没有被赋值的情况。
                if ( calledAssembly == null ) {
                    // A direct call arrives here with nothing captured; NoInlining on this method
                    // keeps the capture pointing at that direct caller.
                    calledAssembly = Assembly.GetCallingAssembly();
                }
                if ( calledAssembly == null ) {
                    return false;
                }
                AssemblyName an = calledAssembly.GetName();
                if ( an == null ) {
                    return false;
                }

                return name.Contains( an.Name );
            } finally {
                calledAssembly = null;
            }
        }

        /// <summary>
        /// A dongle that opens overrides the fingerprint comparison. Otherwise the recorded id must
        /// equal the current fingerprint exactly, so a changed CPU, board or BIOS serial fails the
        /// check.
        /// </summary>
        public virtual bool ValidateDevice( string id ) {
            if ( Mode == "Dongle" || Mode == "RegCodeOrDongle" ) {
                if ( DongleUID != 0 ) {
                    _Dongle.Open( 1, DongleUID );
                    if ( _Dongle.ErrorCode == 0 ) {
                        return true;
                    }
                }
            }

            if ( GetDeviceID() == id ) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Compares the entry assembly's version text with name. A null entry assembly, as happens
        /// when the runtime is hosted from unmanaged code, fails the check.
        /// </summary>
        public virtual bool ValidateVersion( string name ) {
            Assembly asm = Assembly.GetEntryAssembly();
            if ( asm == null ) {
                return false;
            }

            AssemblyName an = asm.GetName();
            if ( an == null ) {
                return false;
            }

            Version version = an.Version;
            if ( version == null ) {
                return false;
            }

            if ( version.ToString() == name ) {
                return true;
            } else {
                return false;
            }
        }

        public virtual bool ValidateTime( DateTime time ) {
            // Rejects a start time in the future or at or before a fixed earliest instant; the
            // instant is parsed with the invariant culture so the month and day order do not
            // depend on the machine's locale.
            if ( time > DateTime.Now || time <= DateTime.Parse( "5/23/2009 12:0:0", CultureInfo.InvariantCulture ) ) {
                return false;
            }

            return true;
        }

        public event EventHandler HasExpired;

        /// <summary>
        /// Handlers run synchronously on whichever thread set Expired, including the thread that
        /// called LoadRegisterFile.
        /// </summary>
        protected virtual void OnHasExpired( EventArgs e ) {
            if ( HasExpired != null ) {
                HasExpired( this, e );
            }
        }

        /// <summary>
        /// HasExpired fires only on a change from false to true; setting true twice raises it once,
        /// and setting false raises nothing.
        /// </summary>
        public bool Expired {
            get {
                return _Expired;
            }
            set {
                if ( _Expired != value ) {
                    _Expired = value;

                    if ( _Expired ) {
                        OnHasExpired( EventArgs.Empty );
                    }
                }
            }
        }

        /// <summary>
        /// Trial length in days, with no range check. With zero, the trial expires at the first
        /// load after UpdateUserInfo.
        /// </summary>
        public int TryoutDays {
            get {
                return _TryoutDays;
            }
            set {
                _TryoutDays = value;
            }
        }

        /// <summary>
        /// Returns 0 once expired. Otherwise it returns TryoutDays minus the whole days since
        /// InitialTime; for example, 30 days with a start 12.5 days ago gives 30 - 12 = 18. Abs
        /// makes a start in the future count down as well.
        /// </summary>
        public int RemainTryoutDays {
            get {
                if ( _Expired ) {
                    return 0;
                }

                DateTime firstDateTime = DateTime.FromBinary( InitialTime );
                TimeSpan span = DateTime.Now - firstDateTime;

                return TryoutDays - System.Math.Abs( span.Days );
            }
        }

        /// <summary>
        /// A non-empty result from GetKeyOfCryptoKey, which subclasses can override, wins over the
        /// assigned field. Whichever applies must be available before LoadRegisterFile whenever the
        /// stored key is encrypted.
        /// </summary>
        public string KeyOfCryptoKey {
            get {
                string value = GetKeyOfCryptoKey();

                if ( !String.IsNullOrEmpty( value ) ) {

                    return value;
                }

                return _KeyOfCryptoKey;
            }
            set {
                if ( _KeyOfCryptoKey != value ) {
                    _KeyOfCryptoKey = value;
                }
            }
        }

        /// <summary>
        /// Persisted as the first byte of the record; true means UpdateUserInfo has not yet
        /// recorded a trial start.
        /// </summary>
        public bool InitialFlag {
            get {
                return _InitialFlag;
            }
            set {
                _InitialFlag = value;
            }
        }

        /// <summary>
        /// The base returns null, so the value assigned to KeyOfCryptoKey is used unless a subclass
        /// supplies one.
        /// </summary>
        protected virtual string GetKeyOfCryptoKey() {
            return null;
        }

        /// <summary>
        /// Persisted with its presence flag; no check in this class reads it.
        /// </summary>
        public string Edition {
            get {
                return _Edition;
            }
            set {
                if ( _Edition != value ) {
                    _Edition = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        editionEffective = true;
                    } else {
                        editionEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// The attribute with Exclude set marks this as one of the properties ReadRemoteInformation
        /// may assign by name.
        /// </summary>
        [Obfuscation( Exclude = true )]
        public string AgentID {
            get {
                return _AgentID;
            }
            set {
                if ( _AgentID != value ) {
                    _AgentID = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentIDEffective = true;
                    } else {
                        agentIDEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// When true, ReadRemoteInformation returns false without contacting any address.
        /// </summary>
        public bool IsAgent {
            get {
                return _IsAgent;
            }
            set {
                if ( _IsAgent != value ) {
                    _IsAgent = value;
                }
            }
        }

        /// <summary>
        /// Persisted as a raw bool near the end of the record; nothing in this class acts on it.
        /// </summary>
        public bool ShowRegisterFormFirst {
            get {
                return _ShowRegisterFormFirst;
            }
            set {
                if ( _ShowRegisterFormFirst != value ) {
                    _ShowRegisterFormFirst = value;
                }
            }
        }

        /// <summary>
        /// Persisted with its presence flag; no check in this class reads it.
        /// </summary>
        public string AuthorizationType {
            get {
                return _AuthorizationType;
            }
            set {
                if ( _AuthorizationType != value ) {
                    _AuthorizationType = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        authorizationTypeEffective = true;
                    } else {
                        authorizationTypeEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentSoftName {
            get {
                return _AgentSoftName;
            }
            set {
                if ( _AgentSoftName != value ) {
                    _AgentSoftName = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentSoftNameEffective = true;
                    } else {
                        agentSoftNameEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// Persisted with its presence flag; no code in this class reads it.
        /// </summary>
        public string PreRegNo {
            get {
                return _PreRegNo;
            }
            set {
                if ( _PreRegNo != value ) {
                    _PreRegNo = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        preRegNoEffective = true;
                    } else {
                        preRegNoEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentWebsite {
            get {
                return _AgentWebsite;
            }
            set {
                if ( _AgentWebsite != value ) {
                    _AgentWebsite = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentWebsiteEffective = true;
                    } else {
                        agentWebsiteEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentEMail {
            get {
                return _AgentEMail;
            }
            set {
                if ( _AgentEMail != value ) {
                    _AgentEMail = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentEMailEffective = true;
                    } else {
                        agentEMailEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentIM {
            get {
                return _AgentIM;
            }
            set {
                if ( _AgentIM != value ) {
                    _AgentIM = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentIMEffective = true;
                    } else {
                        agentIMEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentTelephone {
            get {
                return _AgentTelephone;
            }
            set {
                if ( _AgentTelephone != value ) {
                    _AgentTelephone = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentTelephoneEffective = true;
                    } else {
                        agentTelephoneEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentCompanyName {
            get {
                return _AgentCompanyName;
            }
            set {
                if ( _AgentCompanyName != value ) {
                    _AgentCompanyName = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentCompanyNameEffective = true;
                    } else {
                        agentCompanyNameEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentPath {
            get {
                return _AgentPath;
            }
            set {
                if ( _AgentPath != value ) {
                    _AgentPath = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentPathEffective = true;
                    } else {
                        agentPathEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentCaption {
            get {
                return _AgentCaption;
            }
            set {
                if ( _AgentCaption != value ) {
                    _AgentCaption = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentCaptionEffective = true;
                    } else {
                        agentCaptionEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentAddress {
            get {
                return _AgentAddress;
            }
            set {
                if ( _AgentAddress != value ) {
                    _AgentAddress = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentAddressEffective = true;
                    } else {
                        agentAddressEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentRegURL {
            get {
                return _AgentRegURL;
            }
            set {
                if ( _AgentRegURL != value ) {
                    _AgentRegURL = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentRegURLEffective = true;
                    } else {
                        agentRegURLEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentRegCaption {
            get {
                return _AgentRegCaption;
            }
            set {
                if ( _AgentRegCaption != value ) {
                    _AgentRegCaption = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentRegCaptionEffective = true;
                    } else {
                        agentRegCaptionEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// May hold several addresses separated by ;; which ReadRemoteInformation tries in order.
        /// </summary>
        public string RemoteInformationURL {
            get {
                return _RemoteInformationURL;
            }
            set {
                if ( _RemoteInformationURL != value ) {
                    _RemoteInformationURL = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        remoteInformationURLEffective = true;
                    } else {
                        remoteInformationURLEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// 自动从预设的地方获取代理信息。
        /// </summary>
        public bool ReadRemoteInformation() {
            // Agent builds keep their own details and never pull remote ones.
            if ( IsAgent ) {
                return false;
            }

            if ( String.IsNullOrEmpty( RemoteInformationURL ) ) {
                return false;
            }

            String[] list = RemoteInformationURL.Split( new string[] { ";;" }, StringSplitOptions.None );

            if ( list == null ) {
                return false;
            }
            if ( list.Length == 0 ) {
                return false;
            }

            foreach ( var item in list ) {
                try {
                    // The body is decoded with Encoding.Default, which on .NET Framework is the
                    // system ANSI code page, so the remote text has to use that encoding.
                    String result = new StreamReader( System.Net.WebRequest.Create( item ).GetResponse().GetResponseStream(), System.Text.Encoding.Default ).ReadToEnd();

                    // An empty body ends the whole call with false instead of moving on to the
                    // next address.
                    if ( String.IsNullOrEmpty( result ) ) {
                        return false;
                    }

                    // The body is a list of entries separated by ;; and each entry is a property
                    // name and value separated by ,, so AgentCaption,,Welcome;;AgentIM,,12345 sets
                    // AgentCaption and AgentIM.
                    String[] strs = result.Split( new string[] { ";;" }, StringSplitOptions.None );
                    if ( strs == null ) {
                        return false;
                    }
                    if ( strs.Length == 0 ) {
                        return false;
                    }

                    foreach ( var str in strs ) {
                        try {
                            String[] fields = str.Split( new string[] { ",," }, StringSplitOptions.None );

                            // 最少要有两结构：名称 和 值
                            if ( fields != null && fields.Length >= 2 ) {
                                // The lookup uses the runtime type, so properties of a subclass
                                // are found too, and names must match case exactly.
                                PropertyInfo property = this.GetType().GetProperty( fields[ 0 ] );
                                if ( IsAgentInformationProperty( property ) ) {
                                    // Anything after the second field is ignored. A failure for
                                    // one entry is swallowed and the remaining entries still
                                    // apply.
                                    property.SetValue( this, fields[ 1 ], null );
                                }
                            }
                        } catch {
                        }
                    }

                    // The first address that answers with a non-empty body returns true, even if
                    // none of its entries matched a property.
                    return true;
                } catch {
                    // A request or read failure moves on to the next address; if every address
                    // fails, the method returns false.
                    continue;
                }
            }

            return false;
        }

        /// <summary>
        /// 判断属性是否为可从远程设置的代理信息属性。
        /// </summary>
        private static bool IsAgentInformationProperty( PropertyInfo property ) {
            // Only writable string properties qualify, which leaves out AgentIcon and AgentLogo.
            // The property must also carry the attribute with Exclude set to true. That selects
            // the agent contact properties and keeps RegCode, Mode and the other registration
            // values out of this path.
            if ( property == null || !property.CanWrite || property.PropertyType != typeof( string ) ) {
                return false;
            }

            ObfuscationAttribute attribute = Attribute.GetCustomAttribute( property, typeof( ObfuscationAttribute ) ) as ObfuscationAttribute;
            return attribute != null && attribute.Exclude;
        }

        /// <summary>
        /// 异步获取代理信息
        /// </summary>
        public void AsyncReadRemoteInformation( ReadRemoteInformationCallback callback ) {
            // Runs ReadRemoteInformation on a new background thread, which does not keep the
            // process alive. Each call replaces the stored thread reference.
            thread = new Thread( AgentReadRemoteInformation );
            thread.IsBackground = true;
            thread.Start( callback );
        }

        public delegate void ReadRemoteInformationCallback( bool result );

        /// <summary>
        /// Runs on the worker thread, so the callback does too and must marshal to a UI thread
        /// itself; with no callback the result is discarded.
        /// </summary>
        private void AgentReadRemoteInformation( object obj ) {
            bool result = ReadRemoteInformation();

            ReadRemoteInformationCallback callback = obj as ReadRemoteInformationCallback;
            if ( callback != null ) {
                callback( result );
            }
        }

        /// <summary>
        /// Like the other marked agent properties, this can be assigned by name from remote text as
        /// well as from the register file.
        /// </summary>
        [Obfuscation( Exclude = true )]
        public string AgentHelpURL {
            get {
                return _AgentHelpURL;
            }
            set {
                if ( _AgentHelpURL != value ) {
                    _AgentHelpURL = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentHelpURLEffective = true;
                    } else {
                        agentHelpURLEffective = false;
                    }
                }
            }
        }

        [Obfuscation( Exclude = true )]
        public string AgentRegHelpURL {
            get {
                return _AgentRegHelpURL;
            }
            set {
                if ( _AgentRegHelpURL != value ) {
                    _AgentRegHelpURL = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        agentRegHelpURLEffective = true;
                    } else {
                        agentRegHelpURLEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// Recognised values in this class are Dongle and RegCodeOrDongle; any other value turns
        /// off every dongle path in GetRegCode, GetRegNo and ValidateDevice.
        /// </summary>
        public string Mode {
            get {
                return _Mode;
            }
            set {
                if ( _Mode != value ) {
                    _Mode = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        modeEffective = true;
                    } else {
                        modeEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// Deep-copies through a BinaryFormatter round trip with a Clone streaming context. The key
        /// object, dongle, fingerprint cache and thread are marked NonSerialized and are not
        /// copied. Subscribers of HasExpired are part of the serialized graph, so their targets
        /// must be serializable.
        /// </summary>
        public virtual object Clone() {
            object obj;
            using ( MemoryStream mStream = new MemoryStream() ) {
                BinaryFormatter bFormatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Clone ) );
                bFormatter.Serialize( mStream, this );
                mStream.Seek( 0L, SeekOrigin.Begin );
                obj = bFormatter.Deserialize( mStream );
            }
            return obj;
        }

        /// <summary>
        /// Zero means no dongle; a nonzero value makes each dongle path call Open with it.
        /// </summary>
        public int DongleUID {
            get {
                return _DongleUID;
            }
            set {
                if ( _DongleUID != value ) {
                    _DongleUID = value;
                }
            }
        }

        [OnDeserialized()]
        private void OnDeserialized( StreamingContext context ) {
            // Runs after any deserialization, including inside Clone, so the copy has a usable
            // Dongle for the dongle checks.
            _Dongle = new Dongle();
        }

        /// <summary>
        /// Exposes the same instance that the dongle checks open, so callers can inspect it
        /// directly.
        /// </summary>
        public Dongle Dongle {
            get {
                return _Dongle;
            }
        }

        /// <summary>
        /// Persisted with its presence flag; no code in this class reads it.
        /// </summary>
        public string AdvertisingURL {
            get {
                return _AdvertisingURL;
            }
            set {
                if ( _AdvertisingURL != value ) {
                    _AdvertisingURL = value;

                    if ( !String.IsNullOrEmpty( value ) ) {
                        advertisingURLEffective = true;
                    } else {
                        advertisingURLEffective = false;
                    }
                }
            }
        }

        /// <summary>
        /// The setter keeps agentIconLength in step. The comparison is by reference, so assigning a
        /// different array with equal contents still counts as a change.
        /// </summary>
        [Obfuscation( Exclude = true )]
        public byte[] AgentIcon {
            get {
                return _AgentIcon;
            }
            set {
                if ( _AgentIcon != value ) {
                    _AgentIcon = value;

                    if ( _AgentIcon != null ) {
                        agentIconLength = _AgentIcon.Length;
                    } else {
                        agentIconLength = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as AgentIcon, with agentLogoLength kept equal to the array length or 0 for
        /// null.
        /// </summary>
        [Obfuscation( Exclude = true )]
        public byte[] AgentLogo {
            get {
                return _AgentLogo;
            }
            set {
                if ( _AgentLogo != value ) {
                    _AgentLogo = value;

                    if ( _AgentLogo != null ) {
                        agentLogoLength = _AgentLogo.Length;
                    } else {
                        agentLogoLength = 0;
                    }
                }
            }
        }
    }
}
