using System;
using System.Text;

namespace Fennerel.Safety {
    /// <summary>
    /// 提供字符串转换功能。
    /// </summary>
    public static class StringConvert {
        /// <summary>
        /// 将二进制数据转换为大写的十六进制字符串。
        /// </summary>
        public static string BinToHex( byte[] data ) {
            // Two hex digits per byte: { 0x0A, 0xFF } gives "0AFF". An empty array gives "", and a
            // null array throws on Length.
            StringBuilder sb = new StringBuilder( data.Length * 2 );
            foreach ( byte b in data ) {
                sb.Append( b.ToString( "X2" ) );
            }
            return sb.ToString();
        }
    }
}
