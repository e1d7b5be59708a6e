#pragma warning disable 1591

namespace RennoVia.Properties {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("RennoVia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Access16 {
            get {
                object obj = ResourceManager.GetObject("Access16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Barcode {
            get {
                object obj = ResourceManager.GetObject("Barcode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RennoViaView_Font {
            get {
                return ResourceManager.GetString("RennoViaView_Font", resourceCulture);
            }
        }
        
        internal static byte[] Circle {
            get {
                object obj = ResourceManager.GetObject("Circle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string DataSource_AutoUpdateNo {
            get {
                return ResourceManager.GetString("DataSource_AutoUpdateNo", resourceCulture);
            }
        }
        
        internal static string DataSource_AutoUpdateYes {
            get {
                return ResourceManager.GetString("DataSource_AutoUpdateYes", resourceCulture);
            }
        }
        
        internal static string DataSourceEditForm_CertainUpdate {
            get {
                return ResourceManager.GetString("DataSourceEditForm_CertainUpdate", resourceCulture);
            }
        }
        
        internal static string DataSourceEditForm_CertainUpdateDataSource {
            get {
                return ResourceManager.GetString("DataSourceEditForm_CertainUpdateDataSource", resourceCulture);
            }
        }
        
        internal static string DataSourceForm_NotUseTheFeature {
            get {
                return ResourceManager.GetString("DataSourceForm_NotUseTheFeature", resourceCulture);
            }
        }
        
        internal static string DataSourceForm_ReomveConfirm {
            get {
                return ResourceManager.GetString("DataSourceForm_ReomveConfirm", resourceCulture);
            }
        }
        
        internal static string DataSourceForm_ReomveDataSource {
            get {
                return ResourceManager.GetString("DataSourceForm_ReomveDataSource", resourceCulture);
            }
        }
        
        internal static string DataSourcePanel_NewColumn {
            get {
                return ResourceManager.GetString("DataSourcePanel_NewColumn", resourceCulture);
            }
        }
        
        internal static string DataSourcePanel_NewDataSource {
            get {
                return ResourceManager.GetString("DataSourcePanel_NewDataSource", resourceCulture);
            }
        }
        
        internal static string DataSourcePanel_TaobaoDataSourceCannotEdit {
            get {
                return ResourceManager.GetString("DataSourcePanel_TaobaoDataSourceCannotEdit", resourceCulture);
            }
        }

        internal static string DataSourceType_Access {
            get {
                return ResourceManager.GetString("DataSourceType_Access", resourceCulture);
            }
        }
        
        internal static string DataSourceType_Excel {
            get {
                return ResourceManager.GetString("DataSourceType_Excel", resourceCulture);
            }
        }
        
        internal static string DataSourceType_Handwork {
            get {
                return ResourceManager.GetString("DataSourceType_Handwork", resourceCulture);
            }
        }
        
        internal static string DataSourceType_MSSQL {
            get {
                return ResourceManager.GetString("DataSourceType_MSSQL", resourceCulture);
            }
        }
        
        internal static string DataSourceType_ODBC {
            get {
                return ResourceManager.GetString("DataSourceType_ODBC", resourceCulture);
            }
        }
        
        internal static string DataSourceType_Text {
            get {
                return ResourceManager.GetString("DataSourceType_Text", resourceCulture);
            }
        }
        
        internal static byte[] Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] Diamond {
            get {
                object obj = ResourceManager.GetObject("Diamond", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] Ellipse {
            get {
                object obj = ResourceManager.GetObject("Ellipse", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] EquilateralTriangle {
            get {
                object obj = ResourceManager.GetObject("EquilateralTriangle", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap Excel16 {
            get {
                object obj = ResourceManager.GetObject("Excel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HandWork16 {
            get {
                object obj = ResourceManager.GetObject("HandWork16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Inch_DisplayName {
            get {
                return ResourceManager.GetString("Inch_DisplayName", resourceCulture);
            }
        }
        
        internal static byte[] InerraticPolygon {
            get {
                object obj = ResourceManager.GetObject("InerraticPolygon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] IsocelesTriangle {
            get {
                object obj = ResourceManager.GetObject("IsocelesTriangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string Label_PrintAmountError {
            get {
                return ResourceManager.GetString("Label_PrintAmountError", resourceCulture);
            }
        }
        
        internal static string LabelAboutBox_About {
            get {
                return ResourceManager.GetString("LabelAboutBox_About", resourceCulture);
            }
        }

        internal static string LabelAboutBox_Enterprise {
            get {
                return ResourceManager.GetString("LabelAboutBox_Enterprise", resourceCulture);
            }
        }
        
        internal static string LabelAboutBox_Professional {
            get {
                return ResourceManager.GetString("LabelAboutBox_Professional", resourceCulture);
            }
        }
        
        internal static string LabelAboutBox_Simple {
            get {
                return ResourceManager.GetString("LabelAboutBox_Simple", resourceCulture);
            }
        }
        
        internal static string LabelAboutBox_Standard {
            get {
                return ResourceManager.GetString("LabelAboutBox_Standard", resourceCulture);
            }
        }
        
        internal static string LabelFrame_LinkDataSourceComplete {
            get {
                return ResourceManager.GetString("LabelFrame_LinkDataSourceComplete", resourceCulture);
            }
        }
        
        internal static string LabelFrame_LinkDataSourceError {
            get {
                return ResourceManager.GetString("LabelFrame_LinkDataSourceError", resourceCulture);
            }
        }
        
        internal static string LabelFrame_LinkingDataSource {
            get {
                return ResourceManager.GetString("LabelFrame_LinkingDataSource", resourceCulture);
            }
        }
        
        internal static string LabelInterface_PrinterInvalid {
            get {
                return ResourceManager.GetString("LabelInterface_PrinterInvalid", resourceCulture);
            }
        }
        
        internal static string LabelInterface_RegisterValidateFail {
            get {
                return ResourceManager.GetString("LabelInterface_RegisterValidateFail", resourceCulture);
            }
        }
        
        internal static string LabelRegister_LoadError {
            get {
                return ResourceManager.GetString("LabelRegister_LoadError", resourceCulture);
            }
        }
        
        internal static string LabelView_LoaddDocument {
            get {
                return ResourceManager.GetString("LabelView_LoaddDocument", resourceCulture);
            }
        }
        
        internal static string LabelView_LoadSoftName {
            get {
                return ResourceManager.GetString("LabelView_LoadSoftName", resourceCulture);
            }
        }
        
        internal static string LabelWorkLayer_AllImageFileFilter {
            get {
                return ResourceManager.GetString("LabelWorkLayer_AllImageFileFilter", resourceCulture);
            }
        }
        
        internal static string LabelWorkLayer_BitmapFileFilter {
            get {
                return ResourceManager.GetString("LabelWorkLayer_BitmapFileFilter", resourceCulture);
            }
        }
        
        internal static string LabelWorkLayer_SetDataSource {
            get {
                return ResourceManager.GetString("LabelWorkLayer_SetDataSource", resourceCulture);
            }
        }
        
        internal static string LabelWorkLayer_VectormageFileFilter {
            get {
                return ResourceManager.GetString("LabelWorkLayer_VectormageFileFilter", resourceCulture);
            }
        }
        
        internal static string Lable_HorizontalAmountError {
            get {
                return ResourceManager.GetString("Lable_HorizontalAmountError", resourceCulture);
            }
        }
        
        internal static string Lable_VerticalAmountError {
            get {
                return ResourceManager.GetString("Lable_VerticalAmountError", resourceCulture);
            }
        }
        
        internal static string LableFrame_DesignMode {
            get {
                return ResourceManager.GetString("LableFrame_DesignMode", resourceCulture);
            }
        }
        
        internal static string LableFrame_FilePreviewInfo_Description {
            get {
                return ResourceManager.GetString("LableFrame_FilePreviewInfo_Description", resourceCulture);
            }
        }
        
        internal static string LableFrame_FillingMode {
            get {
                return ResourceManager.GetString("LableFrame_FillingMode", resourceCulture);
            }
        }
        
        internal static string LableFrame_NotUseTheFunction {
            get {
                return ResourceManager.GetString("LableFrame_NotUseTheFunction", resourceCulture);
            }
        }
        
        internal static string LableFrame_StatusPosition {
            get {
                return ResourceManager.GetString("LableFrame_StatusPosition", resourceCulture);
            }
        }
        
        internal static string LableWorkLayer_FilletRadiusOutOfMaxValue {
            get {
                return ResourceManager.GetString("LableWorkLayer_FilletRadiusOutOfMaxValue", resourceCulture);
            }
        }
        
        internal static string LableWorkLayer_NotUseBarcode {
            get {
                return ResourceManager.GetString("LableWorkLayer_NotUseBarcode", resourceCulture);
            }
        }
        
        internal static string LinkDataSourceForm_AccessFilter {
            get {
                return ResourceManager.GetString("LinkDataSourceForm_AccessFilter", resourceCulture);
            }
        }
        
        internal static string LinkDataSourceForm_ExcelFilter {
            get {
                return ResourceManager.GetString("LinkDataSourceForm_ExcelFilter", resourceCulture);
            }
        }
        
        internal static string Main_Print {
            get {
                return ResourceManager.GetString("Main_Print", resourceCulture);
            }
        }
        
        internal static string Millimeter_DisplayName {
            get {
                return ResourceManager.GetString("Millimeter_DisplayName", resourceCulture);
            }
        }

        internal static byte[] Move {
            get {
                object obj = ResourceManager.GetObject("Move", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveAutoText {
            get {
                object obj = ResourceManager.GetObject("MoveAutoText", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveBarcode {
            get {
                object obj = ResourceManager.GetObject("MoveBarcode", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveCircle {
            get {
                object obj = ResourceManager.GetObject("MoveCircle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveCursor {
            get {
                object obj = ResourceManager.GetObject("MoveCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveDiamond {
            get {
                object obj = ResourceManager.GetObject("MoveDiamond", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveEllipse {
            get {
                object obj = ResourceManager.GetObject("MoveEllipse", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveEquilateralTriangle {
            get {
                object obj = ResourceManager.GetObject("MoveEquilateralTriangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveInerraticPolygon {
            get {
                object obj = ResourceManager.GetObject("MoveInerraticPolygon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveIsocelesTriangle {
            get {
                object obj = ResourceManager.GetObject("MoveIsocelesTriangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MovePDF417 {
            get {
                object obj = ResourceManager.GetObject("MovePDF417", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MovePDF4171 {
            get {
                object obj = ResourceManager.GetObject("MovePDF4171", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MovePicture {
            get {
                object obj = ResourceManager.GetObject("MovePicture", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveQRCode {
            get {
                object obj = ResourceManager.GetObject("MoveQRCode", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveRectangle {
            get {
                object obj = ResourceManager.GetObject("MoveRectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveRightAngledTriangle {
            get {
                object obj = ResourceManager.GetObject("MoveRightAngledTriangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveTabulation {
            get {
                object obj = ResourceManager.GetObject("MoveTabulation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveText {
            get {
                object obj = ResourceManager.GetObject("MoveText", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MoveTextLinks {
            get {
                object obj = ResourceManager.GetObject("MoveTextLinks", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap MSSQL16 {
            get {
                object obj = ResourceManager.GetObject("MSSQL16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap notepad {
            get {
                object obj = ResourceManager.GetObject("notepad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ODBC16 {
            get {
                object obj = ResourceManager.GetObject("ODBC16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PDF417 {
            get {
                object obj = ResourceManager.GetObject("PDF417", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] Picture {
            get {
                object obj = ResourceManager.GetObject("Picture", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string PictureConverter_BMPImage {
            get {
                return ResourceManager.GetString("PictureConverter_BMPImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_EIconImage {
            get {
                return ResourceManager.GetString("PictureConverter_EIconImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_EmfImage {
            get {
                return ResourceManager.GetString("PictureConverter_EmfImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_ExifImage {
            get {
                return ResourceManager.GetString("PictureConverter_ExifImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_GifImage {
            get {
                return ResourceManager.GetString("PictureConverter_GifImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_JpegImage {
            get {
                return ResourceManager.GetString("PictureConverter_JpegImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_MemoryBmpImage {
            get {
                return ResourceManager.GetString("PictureConverter_MemoryBmpImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_PngImage {
            get {
                return ResourceManager.GetString("PictureConverter_PngImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_TiffImage {
            get {
                return ResourceManager.GetString("PictureConverter_TiffImage", resourceCulture);
            }
        }
        
        internal static string PictureConverter_Unknown {
            get {
                return ResourceManager.GetString("PictureConverter_Unknown", resourceCulture);
            }
        }
        
        internal static string PictureConverter_WmfImage {
            get {
                return ResourceManager.GetString("PictureConverter_WmfImage", resourceCulture);
            }
        }
        
        internal static byte[] Polyline {
            get {
                object obj = ResourceManager.GetObject("Polyline", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string Program_Initializing {
            get {
                return ResourceManager.GetString("Program_Initializing", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap QuickLabel {
            get {
                object obj = ResourceManager.GetObject("QuickLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap QuickLabel16 {
            get {
                object obj = ResourceManager.GetObject("QuickLabel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] Rectangle {
            get {
                object obj = ResourceManager.GetObject("Rectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string RegisterForm_Regcode {
            get {
                return ResourceManager.GetString("RegisterForm_Regcode", resourceCulture);
            }
        }
        
        internal static string RegisterForm_RegisterFail {
            get {
                return ResourceManager.GetString("RegisterForm_RegisterFail", resourceCulture);
            }
        }
        
        internal static string RegisterForm_RegisterSuccess {
            get {
                return ResourceManager.GetString("RegisterForm_RegisterSuccess", resourceCulture);
            }
        }
        
        internal static byte[] RightAngledTriangle {
            get {
                object obj = ResourceManager.GetObject("RightAngledTriangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] Section {
            get {
                object obj = ResourceManager.GetObject("Section", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string SideLineType_BorderLine {
            get {
                return ResourceManager.GetString("SideLineType_BorderLine", resourceCulture);
            }
        }
        
        internal static string SideLineType_CuttingLine {
            get {
                return ResourceManager.GetString("SideLineType_CuttingLine", resourceCulture);
            }
        }
        
        internal static string SideLineType_None {
            get {
                return ResourceManager.GetString("SideLineType_None", resourceCulture);
            }
        }
        
        internal static string SideLineType_Point {
            get {
                return ResourceManager.GetString("SideLineType_Point", resourceCulture);
            }
        }
        
        internal static byte[] Tabulation {
            get {
                object obj = ResourceManager.GetObject("Tabulation", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string TemplatesForm_FileCanNotFind {
            get {
                return ResourceManager.GetString("TemplatesForm_FileCanNotFind", resourceCulture);
            }
        }
        
        internal static string TemplatesForm_FileExist {
            get {
                return ResourceManager.GetString("TemplatesForm_FileExist", resourceCulture);
            }
        }
        
        internal static string TemplatesForm_FileNameCanNotNull {
            get {
                return ResourceManager.GetString("TemplatesForm_FileNameCanNotNull", resourceCulture);
            }
        }
        
        internal static string TemplatesForm_ToSave {
            get {
                return ResourceManager.GetString("TemplatesForm_ToSave", resourceCulture);
            }
        }
        
        internal static byte[] Text {
            get {
                object obj = ResourceManager.GetObject("Text", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string TextDataSource_FileFilter {
            get {
                return ResourceManager.GetString("TextDataSource_FileFilter", resourceCulture);
            }
        }
        
        internal static byte[] TextLinks {
            get {
                object obj = ResourceManager.GetObject("TextLinks", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string ViewManager_FileFilter {
            get {
                return ResourceManager.GetString("ViewManager_FileFilter", resourceCulture);
            }
        }
        
        internal static string ViewManager_FileFilterOpen {
            get {
                return ResourceManager.GetString("ViewManager_FileFilterOpen", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap XRenLabel1 {
            get {
                object obj = ResourceManager.GetObject("GarriBexLabel1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap XRenLabel2 {
            get {
                object obj = ResourceManager.GetObject("GarriBexLabel2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap XRenLabel3 {
            get {
                object obj = ResourceManager.GetObject("GarriBexLabel3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap XRenLabel4 {
            get {
                object obj = ResourceManager.GetObject("GarriBexLabel4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap XRenLabel5 {
            get {
                object obj = ResourceManager.GetObject("GarriBexLabel5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap XRenLabel6 {
            get {
                object obj = ResourceManager.GetObject("GarriBexLabel6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GarriBexLabelLogo {
            get {
                object obj = ResourceManager.GetObject("GarriBexLabelLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string XRenLabelView_Unregistered {
            get {
                return ResourceManager.GetString("GarriBexLabelView_Unregistered", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap GarriBexLable {
            get {
                object obj = ResourceManager.GetObject("GarriBexLable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XRenQRCode {
            get {
                object obj = ResourceManager.GetObject("GarriBexQRCode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
