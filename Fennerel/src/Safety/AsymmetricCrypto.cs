using System;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace Fennerel.Safety {
    /// <summary>
    /// 提供 RSA 非对称加密、解密及签名功能。
    /// </summary>
    /// <remarks>
    /// 密钥为 RSA 的 XML 格式；签名为 PKCS#1 SHA-1；密文及签名均为 Base64 字符串。
    /// 私钥加密 / 公钥解密按 PKCS#1 类型 1 填充逐块进行。
    /// </remarks>
    public class AsymmetricCrypto : IDisposable {

        private RSACryptoServiceProvider rsa;

        public AsymmetricCrypto() {
            // The new key pair is used until LoadKey replaces it.
            rsa = new RSACryptoServiceProvider();
        }

        /// <param name="size">密钥的大小（以位为单位）。</param>
        public AsymmetricCrypto( int size ) {
            rsa = new RSACryptoServiceProvider( size );
        }

        /// <summary>
        /// 加载 XML 格式的密钥。
        /// </summary>
        public void LoadKey( string key ) {
            rsa.FromXmlString( key );
        }

        /// <summary>
        /// 以 XML 格式导出密钥。
        /// </summary>
        public string ExportKey( bool includePrivate ) {
            return rsa.ToXmlString( includePrivate );
        }

        /// <summary>
        /// 获取是否加载了私钥。
        /// </summary>
        public bool HasPrivateKey {
            get {
                return !rsa.PublicOnly;
            }
        }

        /// <summary>
        /// 用私钥对数据签名。
        /// </summary>
        public string CreateSignature( string data ) {
            // Hashes the UTF-8 bytes of the data. SignData needs the private key.
            return Convert.ToBase64String( rsa.SignData( Encoding.UTF8.GetBytes( data ), new SHA1CryptoServiceProvider() ) );
        }

        /// <summary>
        /// 用公钥验证数据的签名。
        /// </summary>
        public bool ValidateSignature( string data, string signature ) {
            byte[] sign;
            try {
                // Malformed Base64 gives false rather than an exception; other failures propagate.
                sign = Convert.FromBase64String( signature );
            } catch ( FormatException ) {
                return false;
            }

            return rsa.VerifyData( Encoding.UTF8.GetBytes( data ), new SHA1CryptoServiceProvider(), sign );
        }

        /// <summary>
        /// 用公钥加密。
        /// </summary>
        public string PublicEncrypt( string data ) {
            // A PKCS#1 v1.5 block holds at most size - 11 bytes. With a 1024-bit key, 128 - 11 =
            // 117, so 300 bytes go out as 117, 117 and 66, which become 3 * 128 = 384 cipher
            // bytes.
            int size = rsa.KeySize / 8;
            // Empty data runs no block and returns an empty string.
            byte[] plain = Encoding.UTF8.GetBytes( data );

            using ( MemoryStream ms = new MemoryStream() ) {
                for ( int i = 0; i < plain.Length; i += size - 11 ) {
                    byte[] block = new byte[ System.Math.Min( size - 11, plain.Length - i ) ];
                    Array.Copy( plain, i, block, 0, block.Length );
                    // false selects PKCS#1 v1.5 padding, which matches the size - 11 limit.
                    byte[] encrypted = rsa.Encrypt( block, false );
                    ms.Write( encrypted, 0, encrypted.Length );
                }
                return Convert.ToBase64String( ms.ToArray() );
            }
        }

        /// <summary>
        /// 用私钥加密，其结果只能用公钥解密。
        /// </summary>
        public string PrivateEncrypt( string data ) {
            // Needs the private exponent; with a public-only key this export throws
            // CryptographicException.
            RSAParameters p = rsa.ExportParameters( true );
            int size = p.Modulus.Length;
            BigInteger n = ToBigInteger( p.Modulus );
            BigInteger d = ToBigInteger( p.D );
            byte[] plain = Encoding.UTF8.GetBytes( data );

            using ( MemoryStream ms = new MemoryStream() ) {
                for ( int i = 0; i < plain.Length; i += size - 11 ) {
                    int length = System.Math.Min( size - 11, plain.Length - i );
                    // Layout: 00 01 FF...FF 00 data, with the data right-aligned. Byte 0 and the
                    // separator stay zero from allocation. A full block gets 8 FF bytes, at
                    // indexes 2 to 9.
                    byte[] block = new byte[ size ];
                    block[ 1 ] = 1;
                    for ( int j = 2; j < size - length - 1; j++ ) {
                        block[ j ] = 0xFF;
                    }
                    Array.Copy( plain, i, block, size - length, length );

                    // Raw m^d mod n. The leading 00 keeps the block below n, and ToBytes pads the
                    // result to size bytes.
                    byte[] encrypted = ToBytes( BigInteger.ModPow( ToBigInteger( block ), d, n ), size );
                    ms.Write( encrypted, 0, encrypted.Length );
                }
                return Convert.ToBase64String( ms.ToArray() );
            }
        }

        /// <summary>
        /// 用公钥解密由私钥加密的数据。
        /// </summary>
        public string PublicDecrypt( string data ) {
            RSAParameters p = rsa.ExportParameters( false );
            int size = p.Modulus.Length;
            BigInteger n = ToBigInteger( p.Modulus );
            BigInteger e = ToBigInteger( p.Exponent );
            byte[] encrypted = Convert.FromBase64String( data );

            // Input must be a whole, non-zero number of modulus-sized blocks.
            if ( encrypted.Length == 0 || encrypted.Length % size != 0 ) {
                throw new CryptographicException();
            }

            using ( MemoryStream ms = new MemoryStream() ) {
                for ( int i = 0; i < encrypted.Length; i += size ) {
                    byte[] block = new byte[ size ];
                    Array.Copy( encrypted, i, block, 0, size );
                    // ToBytes restores the leading zero bytes that BigInteger drops.
                    block = ToBytes( BigInteger.ModPow( ToBigInteger( block ), e, n ), size );

                    // 类型 1 填充：00 01 FF ... FF 00 数据
                    int start = 2;
                    while ( start < size && block[ start ] == 0xFF ) {
                        start++;
                    }
                    // Requires the 00 01 header, at least 8 FF bytes (start >= 10) and a 00
                    // separator before the end.
                    if ( block[ 0 ] != 0 || block[ 1 ] != 1 || start < 10 || start >= size || block[ start ] != 0 ) {
                        throw new CryptographicException();
                    }
                    ms.Write( block, start + 1, size - start - 1 );
                }
                // All blocks are joined before decoding, so a UTF-8 character split across blocks
                // still decodes.
                return Encoding.UTF8.GetString( ms.ToArray() );
            }
        }

        /// <summary>
        /// The extra zero byte at the top keeps the value non-negative when the first byte is 0x80
        /// or more.
        /// </summary>
        private static BigInteger ToBigInteger( byte[] bigEndian ) {
            byte[] littleEndian = new byte[ bigEndian.Length + 1 ];
            for ( int i = 0; i < bigEndian.Length; i++ ) {
                littleEndian[ i ] = bigEndian[ bigEndian.Length - 1 - i ];
            }
            return new BigInteger( littleEndian );
        }

        /// <summary>
        /// ToByteArray is little-endian and may add a zero sign byte. Bytes past size are dropped,
        /// and missing high bytes stay zero.
        /// </summary>
        private static byte[] ToBytes( BigInteger value, int size ) {
            byte[] littleEndian = value.ToByteArray();
            byte[] bigEndian = new byte[ size ];
            for ( int i = 0; i < size && i < littleEndian.Length; i++ ) {
                bigEndian[ size - 1 - i ] = littleEndian[ i ];
            }
            return bigEndian;
        }

        public void Dispose() {
            rsa.Clear();
        }
    }
}
