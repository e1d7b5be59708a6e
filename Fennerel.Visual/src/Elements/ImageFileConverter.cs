using System;
using System.Drawing;
using System.IO;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 由文件名或字节读出图片。
    /// </summary>
    public static class ImageFileConverter
    {
        /// <summary>
        /// 读出文件中的图片；文件不存在或不能读时抛出 IOException。
        /// </summary>
        public static Image GetImage(string path)
        {
            // The bytes are read first, so the file is not held open while the image lives.
            return GetImage(File.ReadAllBytes(path));
        }

        /// <summary>
        /// 读出字节中的图片；没有字节时为 null。
        /// </summary>
        public static Image GetImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            return Image.FromStream(new MemoryStream(bytes));
        }
    }
}
