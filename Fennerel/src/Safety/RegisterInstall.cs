using System;

namespace Fennerel.Safety {
    /// <summary>
    /// 提供注册文件的安装及注册功能。
    /// </summary>
    [Serializable]
    public abstract class RegisterInstall : Register {

        /// <summary>
        /// Set only by Install, so Install must run before LicenseRegister can store anything.
        /// </summary>
        private string _InstallFile;

        /// <summary>
        /// 获取注册信息的键名。
        /// </summary>
        public abstract string KeyName {
            get;
        }

        /// <summary>
        /// 获取注册信息的文件名。
        /// </summary>
        public abstract string FileName {
            get;
        }

        /// <summary>
        /// 获取注册文件是否已经安装（已记录用户、设备及初始时间）。
        /// </summary>
        public bool IsInitialized {
            get {
                // A set InitialFlag means the first-install record of user, device and time is
                // still due.
                return !InitialFlag;
            }
        }

        /// <summary>
        /// 安装注册文件：首次安装时记录用户、设备及初始时间，并存回该文件。
        /// </summary>
        /// <param name="file">注册文件。</param>
        public void Install( string file ) {
            _InstallFile = file;

            // When the file fails to load, nothing is recorded or stored, but the path is still
            // kept for LicenseRegister.
            if ( LoadRegisterFile( file ) && !IsInitialized ) {
                UpdateUserInfo();
                StoreRegisterFile( file );
            }
        }

        /// <summary>
        /// 用注册号及注册码注册；只有通过验证的注册号及注册码才会存入注册文件。
        /// </summary>
        /// <returns>注册成功时为 true。</returns>
        public bool LicenseRegister( string regNo, string regCode ) {
            if ( !ValidateLicense( regNo, regCode ) ) {
                return false;
            }

            // The old pair is kept so that a failed device check leaves this object as it was.
            string oldRegNo = RegNo;
            string oldRegCode = RegCode;
            // The new pair is put in place before ValidateDevice runs, so the device check sees
            // the number and code being registered.
            RegNo = regNo;
            RegCode = regCode;

            if ( !ValidateDevice( DeviceID ) ) {
                RegNo = oldRegNo;
                RegCode = oldRegCode;
                return false;
            }

            // The result is the result of the store, so a valid pair that cannot be written still
            // reports failure.
            return StoreRegisterFile( _InstallFile );
        }
    }
}
