using System;

namespace Fennerel.Safety {
    /// <summary>
    /// 注册码所用的加密算法类型（以 Int32 存放在注册文件中）。
    /// </summary>
    public enum LicenseType {
        RSASignature,
        RSAEncrypt,
        DSASignature,
        DSAEncrypt
    }
}
