using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using Fennerel.Barcodes;
using Fennerel.Barcodes.DataMatrix;
using Xunit;
using ZXing;

namespace Fennerel.Tests
{
    public class BarcodeTests
    {
        private static BarcodeElement Element(BarcodeType type, string code)
        {
            BarcodeElement element = new BarcodeElement();
            element.EncodedType = type;
            element.RawCode = code;
            return element;
        }

        /// <summary>
        /// The modules drawn 3 pixels each, bars 50 pixels high, with a white margin around.
        /// </summary>
        private static Bitmap Row(string modules)
        {
            // A 30-pixel white quiet zone on each side: bars start at x = 30, and 60 px is added
            // to the width. Bars run from y = 5 to 55.
            Bitmap bitmap = new Bitmap(modules.Length * 3 + 60, 60);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (int i = 0; i < modules.Length; i++)
                {
                    if (modules[i] == '1')
                    {
                        g.FillRectangle(Brushes.Black, 30 + i * 3, 5, 3, 50);
                    }
                }
            }
            return bitmap;
        }

        private static Result Decode(Bitmap bitmap, BarcodeFormat format)
        {
            BarcodeReader reader = new BarcodeReader();
            // Limiting the reader to one format keeps it from reporting some other symbology.
            reader.Options.PossibleFormats = new List<BarcodeFormat> { format };
            reader.Options.TryHarder = true;
            // Lets the reader return 2- and 5-digit add-ons, which UpcAddOnsReadBehindEan13 reads
            // from the result metadata.
            reader.Options.AllowedEANExtensions = new[] { 2, 5 };
            return reader.Decode(bitmap);
        }

        [Fact]
        public void Ean13GetsItsCheckDigitAnd95ModulesWithGuardBars()
        {
            // Twelve digits get the check digit appended. The odd positions sum to 6+0+2+4+6+8 =
            // 26 and the even ones to 9+1+3+5+7+9 = 34. With weights 1 and 3 the total is 26 +
            // 3·34 = 128, and (10 − 128 mod 10) mod 10 = 2.
            BarcodeElement element = Element(BarcodeType.EAN13, "690123456789");
            Assert.Equal("6901234567892", element.RawCode);
            // 95 = 3 start guard + 6·7 left digits + 5 centre guard + 6·7 right digits + 3 end
            // guard, so the centre guard starts at 3 + 42 = 45.
            Assert.Equal(95, element.Encoding.Length);
            Assert.StartsWith("101", element.Encoding);
            Assert.Equal("01010", element.Encoding.Substring(45, 5));
            Assert.EndsWith("101", element.Encoding);
        }

        [Fact]
        public void Code128TextRoundTripsThroughReader()
        {
            BarcodeElement element = Element(BarcodeType.Code128, "Label-42 ok");
            Assert.Equal("Label-42 ok", Decode(Row(element.Encoding), BarcodeFormat.CODE_128).Text);
        }

        [Fact]
        public void WrongCheckDigitIsCorrected()
        {
            // A thirteenth digit that disagrees is replaced by the computed 2, not rejected.
            BarcodeElement element = Element(BarcodeType.EAN13, "6901234567891");
            Assert.Equal("6901234567892", element.RawCode);
        }

        [Theory]
        [InlineData(typeof(BarcodeType))]
        [InlineData(typeof(BarcodeCodePosition))]
        public void TheListOfAnEnumWithAliasesShowsEachValueOnce(System.Type type)
        {
            System.Collections.ICollection values = TypeDescriptor.GetConverter(type).GetStandardValues();
            // An alias shares its value with another member, and it must not add a second entry to
            // the list.
            Assert.Equal(values.Count, values.Cast<object>().Distinct().Count());
        }

        [Fact]
        public void SignedNumberIsNotADigitCode()
        {
            BarcodeElement element = Element(BarcodeType.EAN13, "690123456789");
            // The string is twelve characters and parses as a number, but the sign is still
            // refused.
            Assert.False(element.CheckRawCode("+23456789012"));
        }

        [Fact]
        public void DataMatrixHasTheAskedSizeAndReads()
        {
            DataMatrixElement element = new DataMatrixElement();
            element.RawCode = "Fennerel label 0042";
            element.SymbolSize = DmtxSymbolSize.Size32x32;
            element.Encode();
            Assert.Equal(32, element.SymbolRows);
            Assert.Equal(32, element.SymbolCols);
            Bitmap bitmap = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // The offset leaves a white margin, which the reader needs to locate the symbol.
                g.TranslateTransform(20, 20);
                element.Display(g, true);
            }
            Assert.Equal("Fennerel label 0042", Decode(bitmap, BarcodeFormat.DATA_MATRIX).Text);
        }

        [Fact]
        public void BarcodeElementDrawsReadableCodeWithWatermark()
        {
            BarcodeElement element = Element(BarcodeType.EAN13, "690123456789");
            element.DrawCodeFlag = true;
            Bitmap bitmap = new Bitmap(600, 300);
            bitmap.SetResolution(300, 300);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                element.Display(g, true);
            }
            Assert.Equal("6901234567892", Decode(bitmap, BarcodeFormat.EAN_13).Text);
            bool red = false;
            for (int x = 0; x < bitmap.Width && !red; x++)
            {
                for (int y = 0; y < bitmap.Height && !red; y++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    // Any strongly red pixel counts as the mark, and both loops stop at the first
                    // one found.
                    red = c.R > 200 && c.G < 80 && c.B < 80;
                }
            }
            Assert.True(red, "the Unregistered mark is drawn");
        }

        [Fact]
        public void UpcAddOnsReadBehindEan13()
        {
            string ean = Element(BarcodeType.EAN13, "690123456789").Encoding;
            // Nine white modules separate the end guard of the main symbol from the add-on.
            Result two = Decode(Row(ean + "000000000" + Element(BarcodeType.UPCSupplement2, "47").Encoding), BarcodeFormat.EAN_13);
            Result five = Decode(Row(ean + "000000000" + Element(BarcodeType.UPCSupplement5, "52495").Encoding), BarcodeFormat.EAN_13);
            // The add-on is reported in the metadata, not in Text.
            Assert.Equal("47", two.ResultMetadata[ResultMetadataType.UPC_EAN_EXTENSION]);
            Assert.Equal("52495", five.ResultMetadata[ResultMetadataType.UPC_EAN_EXTENSION]);
        }
    }
}
