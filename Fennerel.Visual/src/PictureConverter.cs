/*
 * Turns a byte array holding an encoded picture into localized text naming its format, for display
 * in a property grid. GDI+ loads the bytes, and the image's RawFormat GUID is compared against the
 * standard ImageFormat GUIDs; any other conversion is passed to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using Fennerel.Visual.Properties;

namespace Fennerel.Visual
{
    /// <summary>
    /// 图片（字节数组）的类型转换器：显示图片的格式。007 中的同名类以图片工作层为准，这里以所编辑
    /// 的字节数组为准。
    /// </summary>
    public sealed class PictureConverter : TypeConverter
    {
        /// <summary>
        /// The format text is produced only when the target is string and the value is a byte
        /// array; a null or non-array value goes to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            byte[] bytes = value as byte[];
            if (destinationType == typeof(string) && bytes != null)
            {
                Guid format;
                try
                {
                    // The image is disposed as soon as its format GUID is read, since nothing else
                    // from it is used.
                    using (Image image = Image.FromStream(new MemoryStream(bytes)))
                    {
                        format = image.RawFormat.Guid;
                    }
                }
                catch (ArgumentException)
                {
                    // Bytes that GDI+ cannot read as an image, such as an empty array, give the
                    // unknown-format text instead of an exception.
                    return Resources.PictureConverter_Unknown;
                }
                // A GUID matching none of the ten formats below falls through to the
                // unknown-format text at the end.
                if (format == ImageFormat.Bmp.Guid)
                {
                    return Resources.PictureConverter_BMPImage;
                }
                else if (format == ImageFormat.Emf.Guid)
                {
                    return Resources.PictureConverter_EmfImage;
                }
                else if (format == ImageFormat.Exif.Guid)
                {
                    return Resources.PictureConverter_ExifImage;
                }
                else if (format == ImageFormat.Gif.Guid)
                {
                    return Resources.PictureConverter_GifImage;
                }
                else if (format == ImageFormat.Icon.Guid)
                {
                    return Resources.PictureConverter_EIconImage;
                }
                else if (format == ImageFormat.Jpeg.Guid)
                {
                    return Resources.PictureConverter_JpegImage;
                }
                else if (format == ImageFormat.MemoryBmp.Guid)
                {
                    return Resources.PictureConverter_MemoryBmpImage;
                }
                else if (format == ImageFormat.Png.Guid)
                {
                    return Resources.PictureConverter_PngImage;
                }
                else if (format == ImageFormat.Tiff.Guid)
                {
                    return Resources.PictureConverter_TiffImage;
                }
                else if (format == ImageFormat.Wmf.Guid)
                {
                    return Resources.PictureConverter_WmfImage;
                }
                return Resources.PictureConverter_Unknown;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
