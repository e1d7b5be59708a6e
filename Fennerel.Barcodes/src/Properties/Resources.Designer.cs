namespace Fennerel.Barcodes.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Fennerel.Barcodes.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Barcode_Font {
            get {
                return ResourceManager.GetString("Barcode_Font", resourceCulture);
            }
        }

        internal static string Barcode_Unregistered {
            get {
                return ResourceManager.GetString("Barcode_Unregistered", resourceCulture);
            }
        }

        internal static string BarcodeCodePositionConverter_Bottom {
            get {
                return ResourceManager.GetString("BarcodeCodePositionConverter_Bottom", resourceCulture);
            }
        }

        internal static string BarcodeCodePositionConverter_Top {
            get {
                return ResourceManager.GetString("BarcodeCodePositionConverter_Top", resourceCulture);
            }
        }

        internal static string BarcodeElement_UnSpecifiedEncodingType {
            get {
                return ResourceManager.GetString("BarcodeElement_UnSpecifiedEncodingType", resourceCulture);
            }
        }

        internal static string BarcodeElement_UnsupportedEncodingType {
            get {
                return ResourceManager.GetString("BarcodeElement_UnsupportedEncodingType", resourceCulture);
            }
        }

        internal static string Codabar_InvalidCodeLength {
            get {
                return ResourceManager.GetString("Codabar_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string Codabar_InvalidStartCharacter {
            get {
                return ResourceManager.GetString("Codabar_InvalidStartCharacter", resourceCulture);
            }
        }

        internal static string Codabar_InvalidStopCharacter {
            get {
                return ResourceManager.GetString("Codabar_InvalidStopCharacter", resourceCulture);
            }
        }

        internal static string Codabar_NumericOnly {
            get {
                return ResourceManager.GetString("Codabar_NumericOnly", resourceCulture);
            }
        }

        internal static string Code11_InvalidCharacter {
            get {
                return ResourceManager.GetString("Code11_InvalidCharacter", resourceCulture);
            }
        }

        internal static string Code128_Exception {
            get {
                return ResourceManager.GetString("Code128_Exception", resourceCulture);
            }
        }

        internal static string Code128_InvalidStartCharacter {
            get {
                return ResourceManager.GetString("Code128_InvalidStartCharacter", resourceCulture);
            }
        }

        internal static string Code128_InvalidStartType {
            get {
                return ResourceManager.GetString("Code128_InvalidStartType", resourceCulture);
            }
        }

        internal static string Code128_NotFindedStartCharacter {
            get {
                return ResourceManager.GetString("Code128_NotFindedStartCharacter", resourceCulture);
            }
        }

        internal static string Code128_NotFindEncodingValueLeft {
            get {
                return ResourceManager.GetString("Code128_NotFindEncodingValueLeft", resourceCulture);
            }
        }

        internal static string Code128_NotFindEncodingValueRight {
            get {
                return ResourceManager.GetString("Code128_NotFindEncodingValueRight", resourceCulture);
            }
        }

        internal static string Code128_NotInsertStartCharacter {
            get {
                return ResourceManager.GetString("Code128_NotInsertStartCharacter", resourceCulture);
            }
        }

        internal static string Code39_InvalidCode {
            get {
                return ResourceManager.GetString("Code39_InvalidCode", resourceCulture);
            }
        }

        internal static string Code39_TryUsingExtended {
            get {
                return ResourceManager.GetString("Code39_TryUsingExtended", resourceCulture);
            }
        }

        internal static string Code93_InvalidCode {
            get {
                return ResourceManager.GetString("Code93_InvalidCode", resourceCulture);
            }
        }

        internal static string EAN13_CodeLengthInvalid {
            get {
                return ResourceManager.GetString("EAN13_CodeLengthInvalid", resourceCulture);
            }
        }

        internal static string EAN13_CountryNotFound {
            get {
                return ResourceManager.GetString("EAN13_CountryNotFound", resourceCulture);
            }
        }

        internal static string EAN13_NumericOnly {
            get {
                return ResourceManager.GetString("EAN13_NumericOnly", resourceCulture);
            }
        }

        internal static string EAN8_InvalidCodeLength {
            get {
                return ResourceManager.GetString("EAN8_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string EAN8_NumericOnly {
            get {
                return ResourceManager.GetString("EAN8_NumericOnly", resourceCulture);
            }
        }

        internal static string EBOOKLANDISBN_InvalidInput {
            get {
                return ResourceManager.GetString("EBOOKLANDISBN_InvalidInput", resourceCulture);
            }
        }

        internal static string EBOOKLANDISBN_NumericOnly {
            get {
                return ResourceManager.GetString("EBOOKLANDISBN_NumericOnly", resourceCulture);
            }
        }

        internal static string EI25_InvalidCodeLength {
            get {
                return ResourceManager.GetString("EI25_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string EI25_NumericOnly {
            get {
                return ResourceManager.GetString("EI25_NumericOnly", resourceCulture);
            }
        }

        internal static string EITF14_InvalidCodeLength {
            get {
                return ResourceManager.GetString("EITF14_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string EITF14_NumericOnly {
            get {
                return ResourceManager.GetString("EITF14_NumericOnly", resourceCulture);
            }
        }

        internal static string HAC_Center {
            get {
                return ResourceManager.GetString("HAC_Center", resourceCulture);
            }
        }

        internal static string HAC_Left {
            get {
                return ResourceManager.GetString("HAC_Left", resourceCulture);
            }
        }

        internal static string HAC_Right {
            get {
                return ResourceManager.GetString("HAC_Right", resourceCulture);
            }
        }

        internal static string JAN13_InvalidCountryCode {
            get {
                return ResourceManager.GetString("JAN13_InvalidCountryCode", resourceCulture);
            }
        }

        internal static string JAN13_NumericOnly {
            get {
                return ResourceManager.GetString("JAN13_NumericOnly", resourceCulture);
            }
        }

        internal static string MSI_NumericOnly {
            get {
                return ResourceManager.GetString("MSI_NumericOnly", resourceCulture);
            }
        }

        internal static string Postnet_NumericOnly {
            get {
                return ResourceManager.GetString("Postnet_NumericOnly", resourceCulture);
            }
        }

        internal static string Postnet_NumericOnly2 {
            get {
                return ResourceManager.GetString("Postnet_NumericOnly2", resourceCulture);
            }
        }

        internal static string QRCodeEncoder_VersionTooSmall {
            get {
                return ResourceManager.GetString("QRCodeEncoder_VersionTooSmall", resourceCulture);
            }
        }

        internal static string Standard2of5_NumericOnly {
            get {
                return ResourceManager.GetString("Standard2of5_NumericOnly", resourceCulture);
            }
        }

        internal static string UPCA_CountryNotFound {
            get {
                return ResourceManager.GetString("UPCA_CountryNotFound", resourceCulture);
            }
        }

        internal static string UPCA_InvalidCodeLength {
            get {
                return ResourceManager.GetString("UPCA_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string UPCA_NumericOnly {
            get {
                return ResourceManager.GetString("UPCA_NumericOnly", resourceCulture);
            }
        }

        internal static string UPCE_InvalidCodeLength {
            get {
                return ResourceManager.GetString("UPCE_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string UPCE_InvalidSystemNumber {
            get {
                return ResourceManager.GetString("UPCE_InvalidSystemNumber", resourceCulture);
            }
        }

        internal static string UPCE_NumberSystemInvalid {
            get {
                return ResourceManager.GetString("UPCE_NumberSystemInvalid", resourceCulture);
            }
        }

        internal static string UPCE_NumericOnly {
            get {
                return ResourceManager.GetString("UPCE_NumericOnly", resourceCulture);
            }
        }

        internal static string UPCE_UnableConvert {
            get {
                return ResourceManager.GetString("UPCE_UnableConvert", resourceCulture);
            }
        }

        internal static string UPCSupplement2_InvalidCodeLength {
            get {
                return ResourceManager.GetString("UPCSupplement2_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string UPCSupplement2_NumericOnly {
            get {
                return ResourceManager.GetString("UPCSupplement2_NumericOnly", resourceCulture);
            }
        }

        internal static string UPCSupplement5_InvalidCodeLength {
            get {
                return ResourceManager.GetString("UPCSupplement5_InvalidCodeLength", resourceCulture);
            }
        }

        internal static string UPCSupplement5_NumericOnly {
            get {
                return ResourceManager.GetString("UPCSupplement5_NumericOnly", resourceCulture);
            }
        }
    }
}
