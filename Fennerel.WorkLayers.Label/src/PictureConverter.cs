/*
 * Produces display text for a picture's image: CanConvertTo offers only a string target when the
 * edited instance is a PictureWorkLayer, and ConvertTo maps the image's format to a localized
 * resource string. ConvertTo reads the image from context.Instance rather than from value, and it
 * ignores destinationType on that path. It compares the image's RawFormat GUID with each
 * ImageFormat in turn, and the first match picks the text. If the instance is not a Picture or has
 * no image, the base TypeConverter handles the request.
 */
using Fennerel.WorkLayers.Label;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using FennerelVisual = Fennerel.Visual;
using FennerelWorkLayers = Fennerel.WorkLayers;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// Picture类型转换器。
    /// </summary>
    public sealed class PictureConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// 是否可转换某类型的值。
        /// </summary>
        /// <param name="context">上下文环境。</param>
        /// <param name="destinationType">目标类型。</param>
        /// <returns>
        /// 如果可以转换某类型的值则为true；否则为false。
        /// </returns>
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            // 如果实例是图片工作层则转换到string类型
            if (context.Instance is PictureWorkLayer)
            {
                // Returns true only for string once the edited object is a PictureWorkLayer.
                return destinationType == typeof(string);
            }
            else
            {
                // Instances that are not PictureWorkLayer objects get the default TypeConverter
                // answer.
                return base.CanConvertTo(context, destinationType);
            }
        }
        /// <summary>
        /// 转换为指定类型的值。
        /// </summary>
        /// <param name="context">上下文环境。</param>
        /// <param name="culture">区域性信息。</param>
        /// <param name="value">带转换的对象。</param>
        /// <param name="destinationType">目标类型。</param>
        /// <returns>
        /// 返回转换为目标类型的对象。
        /// </returns>
        /// <exception cref="System.NotSupportedException">
        /// 不支持类型转换。
        /// </exception>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            // The source is the edited object itself. A non-Picture instance gives null here,
            // which sends the call to the base conversion below.
            FennerelVisual.Elements.Picture picture = context.Instance as FennerelVisual.Elements.Picture;
            if (picture != null && picture.Image != null)
            {
                // RawFormat records the format the image was decoded from, so a bitmap loaded from
                // a PNG file has RawFormat.Guid equal to ImageFormat.Png.Guid and reaches the Png
                // branch.
                if (picture.Image.RawFormat.Guid == ImageFormat.Bmp.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_BMPImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Emf.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_EmfImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Exif.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_ExifImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Gif.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_GifImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Icon.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_EIconImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Jpeg.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_JpegImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.MemoryBmp.Guid)
                {
                    // Bitmaps created in memory, not decoded from a file, report MemoryBmp as
                    // their format.
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_MemoryBmpImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Png.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_PngImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Tiff.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_TiffImage;
                }
                else if (picture.Image.RawFormat.Guid == ImageFormat.Wmf.Guid)
                {
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_WmfImage;
                }
                else
                {
                    // Any GUID that matches none of the ten formats above gets the generic unknown
                    // text.
                    return Fennerel.WorkLayers.Label.Properties.Resources.PictureConverter_Unknown;
                }
            }
            else
            {
                // With no Picture or no image, the base converter converts value itself. For a
                // string target, it returns value's text, or an empty string when value is null,
                // and it throws NotSupportedException for targets it cannot handle.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
