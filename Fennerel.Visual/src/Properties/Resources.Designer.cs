#pragma warning disable 1591

namespace Fennerel {
    namespace Visual {
        namespace Properties {
            
            
            /// <summary>
            ///   一个强类型的资源类，用于查找本地化的字符串等。
            /// </summary>
            // 此类是由 StronglyTypedResourceBuilder
            // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
            // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
            // (以 /str 作为命令选项)，或重新生成 VS 项目。
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal class Resources {
                
                private static global::System.Resources.ResourceManager resourceMan;

                private static global::System.Globalization.CultureInfo resourceCulture;

                internal Resources() {
                }
                
                /// <summary>
                ///   返回此类使用的缓存的 ResourceManager 实例。
                /// </summary>
                [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
                internal static global::System.Resources.ResourceManager ResourceManager {
                    get {
                        if (object.ReferenceEquals(resourceMan, null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Fennerel.Visual.Properties.Resources", typeof(Resources).Assembly);
                            resourceMan = temp;
                        }
                        return resourceMan;
                    }
                }
                
                /// <summary>
                ///   覆盖当前线程的 CurrentUICulture 属性，对
                ///   使用此强类型资源类的所有资源查找执行重写。
                /// </summary>
                [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
                internal static global::System.Globalization.CultureInfo Culture {
                    get {
                        return resourceCulture;
                    }
                    set {
                        resourceCulture = value;
                    }
                }

                internal static string ActiveElement_Angle_Description {
                    get {
                        return ResourceManager.GetString("ActiveElement_Angle_Description", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_Angle_DisplayName {
                    get {
                        return ResourceManager.GetString("ActiveElement_Angle_DisplayName", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_IsLocked_Description {
                    get {
                        return ResourceManager.GetString("ActiveElement_IsLocked_Description", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_IsLocked_DisplayName {
                    get {
                        return ResourceManager.GetString("ActiveElement_IsLocked_DisplayName", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_Location_Description {
                    get {
                        return ResourceManager.GetString("ActiveElement_Location_Description", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_Location_DisplayName {
                    get {
                        return ResourceManager.GetString("ActiveElement_Location_DisplayName", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_OriginSize_Description {
                    get {
                        return ResourceManager.GetString("ActiveElement_OriginSize_Description", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_OriginSize_DisplayName {
                    get {
                        return ResourceManager.GetString("ActiveElement_OriginSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_Precision_Description {
                    get {
                        return ResourceManager.GetString("ActiveElement_Precision_Description", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_Precision_DisplayName {
                    get {
                        return ResourceManager.GetString("ActiveElement_Precision_DisplayName", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_PrecisionOfDegree_Description {
                    get {
                        return ResourceManager.GetString("ActiveElement_PrecisionOfDegree_Description", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_PrecisionOfDegree_DisplayName {
                    get {
                        return ResourceManager.GetString("ActiveElement_PrecisionOfDegree_DisplayName", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_Size_Description {
                    get {
                        return ResourceManager.GetString("ActiveElement_Size_Description", resourceCulture);
                    }
                }
                
                internal static string ActiveElement_Size_DisplayName {
                    get {
                        return ResourceManager.GetString("ActiveElement_Size_DisplayName", resourceCulture);
                    }
                }

                internal static string ActiveVisual_Font {
                    get {
                        return ResourceManager.GetString("ActiveVisual_Font", resourceCulture);
                    }
                }
                
                internal static string AutoText_BaseString_Description {
                    get {
                        return ResourceManager.GetString("AutoText_BaseString_Description", resourceCulture);
                    }
                }
                
                internal static string AutoText_BaseString_DisplayName {
                    get {
                        return ResourceManager.GetString("AutoText_BaseString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string AutoText_BaseStringError {
                    get {
                        return ResourceManager.GetString("AutoText_BaseStringError", resourceCulture);
                    }
                }
                
                internal static string AutoText_RulesNotDefined {
                    get {
                        return ResourceManager.GetString("AutoText_RulesNotDefined", resourceCulture);
                    }
                }
                
                internal static string AutoText_RulesNotMatch {
                    get {
                        return ResourceManager.GetString("AutoText_RulesNotMatch", resourceCulture);
                    }
                }
                
                internal static string AutoText_RuleString_Description {
                    get {
                        return ResourceManager.GetString("AutoText_RuleString_Description", resourceCulture);
                    }
                }
                
                internal static string AutoText_RuleString_DisplayName {
                    get {
                        return ResourceManager.GetString("AutoText_RuleString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string AutoText_RuleStringError {
                    get {
                        return ResourceManager.GetString("AutoText_RuleStringError", resourceCulture);
                    }
                }
                
                internal static string AutoText_RuleStringNotSetted {
                    get {
                        return ResourceManager.GetString("AutoText_RuleStringNotSetted", resourceCulture);
                    }
                }
                
                internal static string AutoTextRuleForm_AlphabeDescription {
                    get {
                        return ResourceManager.GetString("AutoTextRuleForm_AlphabeDescription", resourceCulture);
                    }
                }
                
                internal static string AutoTextRuleForm_FixedDescription {
                    get {
                        return ResourceManager.GetString("AutoTextRuleForm_FixedDescription", resourceCulture);
                    }
                }
                
                internal static string AutoTextRuleForm_LowerCaseDescription {
                    get {
                        return ResourceManager.GetString("AutoTextRuleForm_LowerCaseDescription", resourceCulture);
                    }
                }
                
                internal static string AutoTextRuleForm_NumberDescription {
                    get {
                        return ResourceManager.GetString("AutoTextRuleForm_NumberDescription", resourceCulture);
                    }
                }
                
                internal static string AutoTextRuleForm_RomeDescription {
                    get {
                        return ResourceManager.GetString("AutoTextRuleForm_RomeDescription", resourceCulture);
                    }
                }
                
                internal static string AutoTextRuleForm_UpperCaseDescription {
                    get {
                        return ResourceManager.GetString("AutoTextRuleForm_UpperCaseDescription", resourceCulture);
                    }
                }
                
                internal static string Category_Appearance {
                    get {
                        return ResourceManager.GetString("Category_Appearance", resourceCulture);
                    }
                }
                
                internal static string Category_Cell {
                    get {
                        return ResourceManager.GetString("Category_Cell", resourceCulture);
                    }
                }
                
                internal static string Category_Data {
                    get {
                        return ResourceManager.GetString("Category_Data", resourceCulture);
                    }
                }
                
                internal static string Category_Operation {
                    get {
                        return ResourceManager.GetString("Category_Operation", resourceCulture);
                    }
                }
                
                internal static string Category_SerialNumber {
                    get {
                        return ResourceManager.GetString("Category_SerialNumber", resourceCulture);
                    }
                }
                
                internal static string Category_Size {
                    get {
                        return ResourceManager.GetString("Category_Size", resourceCulture);
                    }
                }
                
                internal static string Cell_BackgroundColor_Description {
                    get {
                        return ResourceManager.GetString("Cell_BackgroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_BackgroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_BackgroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_Cell {
                    get {
                        return ResourceManager.GetString("Cell_Cell", resourceCulture);
                    }
                }
                
                internal static string Cell_DataFormat_Description {
                    get {
                        return ResourceManager.GetString("Cell_DataFormat_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_DataFormat_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_DataFormat_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_FillDataValid_Description {
                    get {
                        return ResourceManager.GetString("Cell_FillDataValid_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_FillDataValid_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_FillDataValid_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_Font {
                    get {
                        return ResourceManager.GetString("Cell_Font", resourceCulture);
                    }
                }
                
                internal static string Cell_Font_Description {
                    get {
                        return ResourceManager.GetString("Cell_Font_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_Font_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_Font_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_FontColor_Description {
                    get {
                        return ResourceManager.GetString("Cell_FontColor_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_FontColor_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_FontColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_Format_Description {
                    get {
                        return ResourceManager.GetString("Cell_Format_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_Format_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_Format_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_IsBackground_Description {
                    get {
                        return ResourceManager.GetString("Cell_IsBackground_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_IsBackground_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_IsBackground_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_TargetDataSource_Description {
                    get {
                        return ResourceManager.GetString("Cell_TargetDataSource_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_TargetDataSource_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_TargetDataSource_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Cell_Text_Description {
                    get {
                        return ResourceManager.GetString("Cell_Text_Description", resourceCulture);
                    }
                }
                
                internal static string Cell_Text_DisplayName {
                    get {
                        return ResourceManager.GetString("Cell_Text_DisplayName", resourceCulture);
                    }
                }
                
                internal static string FennerelVisual_PrintDataSource_Description {
                    get {
                        return ResourceManager.GetString("FennerelVisual_PrintDataSource_Description", resourceCulture);
                    }
                }
                
                internal static string FennerelVisual_PrintDataSource_DisplayName {
                    get {
                        return ResourceManager.GetString("FennerelVisual_PrintDataSource_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Circle_Origin_Description {
                    get {
                        return ResourceManager.GetString("Circle_Origin_Description", resourceCulture);
                    }
                }
                
                internal static string Circle_Origin_DisplayName {
                    get {
                        return ResourceManager.GetString("Circle_Origin_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Circle_Radii_Description {
                    get {
                        return ResourceManager.GetString("Circle_Radii_Description", resourceCulture);
                    }
                }
                
                internal static string Circle_Radii_DisplayName {
                    get {
                        return ResourceManager.GetString("Circle_Radii_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Column_Width_Description {
                    get {
                        return ResourceManager.GetString("Column_Width_Description", resourceCulture);
                    }
                }
                
                internal static string Column_Width_DisplayName {
                    get {
                        return ResourceManager.GetString("Column_Width_DisplayName", resourceCulture);
                    }
                }
                
                internal static byte[] Control {
                    get {
                        object obj = ResourceManager.GetObject("Control", resourceCulture);
                        return ((byte[])(obj));
                    }
                }
                
                internal static byte[] Copy {
                    get {
                        object obj = ResourceManager.GetObject("Copy", resourceCulture);
                        return ((byte[])(obj));
                    }
                }
                
                internal static string Curve_FillMode_Description {
                    get {
                        return ResourceManager.GetString("Curve_FillMode_Description", resourceCulture);
                    }
                }
                
                internal static string Curve_FillMode_DisplayName {
                    get {
                        return ResourceManager.GetString("Curve_FillMode_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Curve_IsClosed_Description {
                    get {
                        return ResourceManager.GetString("Curve_IsClosed_Description", resourceCulture);
                    }
                }
                
                internal static string Curve_IsClosed_DisplayName {
                    get {
                        return ResourceManager.GetString("Curve_IsClosed_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Curve_Points_Description {
                    get {
                        return ResourceManager.GetString("Curve_Points_Description", resourceCulture);
                    }
                }
                
                internal static string Curve_Points_DisplayName {
                    get {
                        return ResourceManager.GetString("Curve_Points_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_AutoAdjectFontSize_Description {
                    get {
                        return ResourceManager.GetString("DataElement_AutoAdjectFontSize_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_AutoAdjectFontSize_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_AutoAdjectFontSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_DataFormat_Description {
                    get {
                        return ResourceManager.GetString("DataElement_DataFormat_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_DataFormat_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_DataFormat_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_FillDataValid_Description {
                    get {
                        return ResourceManager.GetString("DataElement_FillDataValid_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_FillDataValid_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_FillDataValid_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_Font_Description {
                    get {
                        return ResourceManager.GetString("DataElement_Font_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_Font_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_Font_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_FontColor_Description {
                    get {
                        return ResourceManager.GetString("DataElement_FontColor_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_FontColor_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_FontColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_Friday {
                    get {
                        return ResourceManager.GetString("DataElement_Friday", resourceCulture);
                    }
                }
                
                internal static string DataElement_InvalidData {
                    get {
                        return ResourceManager.GetString("DataElement_InvalidData", resourceCulture);
                    }
                }
                
                internal static string DataElement_JoinIvalid {
                    get {
                        return ResourceManager.GetString("DataElement_JoinIvalid", resourceCulture);
                    }
                }
                
                internal static string DataElement_Monday {
                    get {
                        return ResourceManager.GetString("DataElement_Monday", resourceCulture);
                    }
                }
                
                internal static string DataElement_Saturday {
                    get {
                        return ResourceManager.GetString("DataElement_Saturday", resourceCulture);
                    }
                }
                
                internal static string DataElement_SelectReferenceSource {
                    get {
                        return ResourceManager.GetString("DataElement_SelectReferenceSource", resourceCulture);
                    }
                }
                
                internal static string DataElement_SetReferenceSource {
                    get {
                        return ResourceManager.GetString("DataElement_SetReferenceSource", resourceCulture);
                    }
                }
                
                internal static string DataElement_Sunday {
                    get {
                        return ResourceManager.GetString("DataElement_Sunday", resourceCulture);
                    }
                }
                
                internal static string DataElement_TargetDataSource_Description {
                    get {
                        return ResourceManager.GetString("DataElement_TargetDataSource_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_TargetDataSource_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_TargetDataSource_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_Text_Description {
                    get {
                        return ResourceManager.GetString("DataElement_Text_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_Text_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_Text_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_TextFormat_Description {
                    get {
                        return ResourceManager.GetString("DataElement_TextFormat_Description", resourceCulture);
                    }
                }
                
                internal static string DataElement_TextFormat_DisplayName {
                    get {
                        return ResourceManager.GetString("DataElement_TextFormat_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DataElement_Thursday {
                    get {
                        return ResourceManager.GetString("DataElement_Thursday", resourceCulture);
                    }
                }
                
                internal static string DataElement_Tuesday {
                    get {
                        return ResourceManager.GetString("DataElement_Tuesday", resourceCulture);
                    }
                }
                
                internal static string DataElement_Wednesday {
                    get {
                        return ResourceManager.GetString("DataElement_Wednesday", resourceCulture);
                    }
                }
                
                internal static string DataSourceRelationalForm_CanNotAddTheRepeat {
                    get {
                        return ResourceManager.GetString("DataSourceRelationalForm_CanNotAddTheRepeat", resourceCulture);
                    }
                }
                
                internal static string DataSourceRelationalForm_DataSourceNotSame {
                    get {
                        return ResourceManager.GetString("DataSourceRelationalForm_DataSourceNotSame", resourceCulture);
                    }
                }
                
                internal static string DataSourceRelationalForm_LeftDataSourceItemNotEmpty {
                    get {
                        return ResourceManager.GetString("DataSourceRelationalForm_LeftDataSourceItemNotEmpty", resourceCulture);
                    }
                }
                
                internal static string DataSourceRelationalForm_LeftDataSourceNotEmpty {
                    get {
                        return ResourceManager.GetString("DataSourceRelationalForm_LeftDataSourceNotEmpty", resourceCulture);
                    }
                }
                
                internal static string DataSourceRelationalForm_RightDataSourceItemNotEmpty {
                    get {
                        return ResourceManager.GetString("DataSourceRelationalForm_RightDataSourceItemNotEmpty", resourceCulture);
                    }
                }
                
                internal static string DataSourceRelationalForm_RightDataSourceNotEmpty {
                    get {
                        return ResourceManager.GetString("DataSourceRelationalForm_RightDataSourceNotEmpty", resourceCulture);
                    }
                }
                
                internal static string DetailContainer_AutoPaging_Description {
                    get {
                        return ResourceManager.GetString("DetailContainer_AutoPaging_Description", resourceCulture);
                    }
                }
                
                internal static string DetailContainer_AutoPaging_DisplayName {
                    get {
                        return ResourceManager.GetString("DetailContainer_AutoPaging_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DetailContainer_LineHeight_Description {
                    get {
                        return ResourceManager.GetString("DetailContainer_LineHeight_Description", resourceCulture);
                    }
                }
                
                internal static string DetailContainer_LineHeight_DisplayName {
                    get {
                        return ResourceManager.GetString("DetailContainer_LineHeight_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DetailContainer_MainDataSource_Description {
                    get {
                        return ResourceManager.GetString("DetailContainer_MainDataSource_Description", resourceCulture);
                    }
                }
                
                internal static string DetailContainer_MainDataSource_DisplayName {
                    get {
                        return ResourceManager.GetString("DetailContainer_MainDataSource_DisplayName", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_Ascii {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_Ascii", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_AutoBest {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_AutoBest", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_AutoFast {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_AutoFast", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_Base256 {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_Base256", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_C40 {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_C40", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_Edifact {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_Edifact", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_Text {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_Text", resourceCulture);
                    }
                }
                
                internal static string DmtxSchemeConverter_X12 {
                    get {
                        return ResourceManager.GetString("DmtxSchemeConverter_X12", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_104x104 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_104x104", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_10x10 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_10x10", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_120x120 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_120x120", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_12x12 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_12x12", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_12x26 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_12x26", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_12x36 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_12x36", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_132x132 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_132x132", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_144x144 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_144x144", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_14x14 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_14x14", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_16x16 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_16x16", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_16x36 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_16x36", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_16x48 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_16x48", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_18x18 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_18x18", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_20x20 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_20x20", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_22x22 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_22x22", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_24x24 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_24x24", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_26x26 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_26x26", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_32x32 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_32x32", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_36x36 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_36x36", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_40x40 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_40x40", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_44x44 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_44x44", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_48x48 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_48x48", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_52x52 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_52x52", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_64x64 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_64x64", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_72x72 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_72x72", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_80x80 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_80x80", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_88x88 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_88x88", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_8x18 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_8x18", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_8x32 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_8x32", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_96x96 {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_96x96", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_RectAuto {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_RectAuto", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_ShapeAuto {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_ShapeAuto", resourceCulture);
                    }
                }
                
                internal static string DmtxSymbolSizeConverter_SquareAuto {
                    get {
                        return ResourceManager.GetString("DmtxSymbolSizeConverter_SquareAuto", resourceCulture);
                    }
                }
                
                internal static System.Drawing.Bitmap editbutton {
                    get {
                        object obj = ResourceManager.GetObject("editbutton", resourceCulture);
                        return ((System.Drawing.Bitmap)(obj));
                    }
                }
                
                internal static string Ellipse_Origin_Description {
                    get {
                        return ResourceManager.GetString("Ellipse_Origin_Description", resourceCulture);
                    }
                }
                
                internal static string Ellipse_Origin_DisplayName {
                    get {
                        return ResourceManager.GetString("Ellipse_Origin_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Ellipse_ShortAxesRadii_Description {
                    get {
                        return ResourceManager.GetString("Ellipse_ShortAxesRadii_Description", resourceCulture);
                    }
                }
                
                internal static string Ellipse_ShortAxesRadii_DisplayName {
                    get {
                        return ResourceManager.GetString("Ellipse_ShortAxesRadii_DisplayName", resourceCulture);
                    }
                }
                
                internal static string EquilateralTriangle_FilletRadius_Description {
                    get {
                        return ResourceManager.GetString("EquilateralTriangle_FilletRadius_Description", resourceCulture);
                    }
                }
                
                internal static string EquilateralTriangle_FilletRadius_DisplayName {
                    get {
                        return ResourceManager.GetString("EquilateralTriangle_FilletRadius_DisplayName", resourceCulture);
                    }
                }
                
                internal static string EquilateralTriangle_SideLength_Description {
                    get {
                        return ResourceManager.GetString("EquilateralTriangle_SideLength_Description", resourceCulture);
                    }
                }
                
                internal static string EquilateralTriangle_SideLength_DisplayName {
                    get {
                        return ResourceManager.GetString("EquilateralTriangle_SideLength_DisplayName", resourceCulture);
                    }
                }
                
                internal static string EquilateralTriangle_SideLengthOutOfTheRange {
                    get {
                        return ResourceManager.GetString("EquilateralTriangle_SideLengthOutOfTheRange", resourceCulture);
                    }
                }
                
                internal static string FillModeTypeConverter_Alternate {
                    get {
                        return ResourceManager.GetString("FillModeTypeConverter_Alternate", resourceCulture);
                    }
                }
                
                internal static string FillModeTypeConverter_Winding {
                    get {
                        return ResourceManager.GetString("FillModeTypeConverter_Winding", resourceCulture);
                    }
                }
                
                internal static byte[] FlagPoint {
                    get {
                        object obj = ResourceManager.GetObject("FlagPoint", resourceCulture);
                        return ((byte[])(obj));
                    }
                }
                
                internal static string FormatType_Currency_DisplayName {
                    get {
                        return ResourceManager.GetString("FormatType_Currency_DisplayName", resourceCulture);
                    }
                }
                
                internal static string FormatType_Expr_DisplayName {
                    get {
                        return ResourceManager.GetString("FormatType_Expr_DisplayName", resourceCulture);
                    }
                }
                
                internal static string FormatType_Fixed_DisplayName {
                    get {
                        return ResourceManager.GetString("FormatType_Fixed_DisplayName", resourceCulture);
                    }
                }
                
                internal static string FormatType_General_DisplayName {
                    get {
                        return ResourceManager.GetString("FormatType_General_DisplayName", resourceCulture);
                    }
                }
                
                internal static string FormatType_Number_DisplayName {
                    get {
                        return ResourceManager.GetString("FormatType_Number_DisplayName", resourceCulture);
                    }
                }
                
                internal static string FormatType_Percentage_DisplayName {
                    get {
                        return ResourceManager.GetString("FormatType_Percentage_DisplayName", resourceCulture);
                    }
                }
                
                internal static string InerraticPolygon_IsRegularPolygon_Description {
                    get {
                        return ResourceManager.GetString("InerraticPolygon_IsRegularPolygon_Description", resourceCulture);
                    }
                }
                
                internal static string InerraticPolygon_IsRegularPolygon_DisplayName {
                    get {
                        return ResourceManager.GetString("InerraticPolygon_IsRegularPolygon_DisplayName", resourceCulture);
                    }
                }
                
                internal static string InerraticPolygon_SideCount_Description {
                    get {
                        return ResourceManager.GetString("InerraticPolygon_SideCount_Description", resourceCulture);
                    }
                }
                
                internal static string InerraticPolygon_SideCount_DisplayName {
                    get {
                        return ResourceManager.GetString("InerraticPolygon_SideCount_DisplayName", resourceCulture);
                    }
                }
                
                internal static string IsocelesTriangle_IncludedAngle_Description {
                    get {
                        return ResourceManager.GetString("IsocelesTriangle_IncludedAngle_Description", resourceCulture);
                    }
                }
                
                internal static string IsocelesTriangle_IncludedAngle_DisplayName {
                    get {
                        return ResourceManager.GetString("IsocelesTriangle_IncludedAngle_DisplayName", resourceCulture);
                    }
                }
                
                internal static string IsocelesTriangle_IncludedAngleOutOfTheRange {
                    get {
                        return ResourceManager.GetString("IsocelesTriangle_IncludedAngleOutOfTheRange", resourceCulture);
                    }
                }
                
                internal static string Line_LineWidthOutOfTheRange {
                    get {
                        return ResourceManager.GetString("Line_LineWidthOutOfTheRange", resourceCulture);
                    }
                }
                
                internal static System.Drawing.Bitmap Locked {
                    get {
                        object obj = ResourceManager.GetObject("Locked", resourceCulture);
                        return ((System.Drawing.Bitmap)(obj));
                    }
                }
                
                internal static string Main_Print {
                    get {
                        return ResourceManager.GetString("Main_Print", resourceCulture);
                    }
                }
                
                internal static string MetafileUITypeEditor_AllImageFileFilter {
                    get {
                        return ResourceManager.GetString("MetafileUITypeEditor_AllImageFileFilter", resourceCulture);
                    }
                }
                
                internal static string PDF417ColumnsConverter_Auto {
                    get {
                        return ResourceManager.GetString("PDF417ColumnsConverter_Auto", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Auto {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Auto", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level0 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level0", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level1 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level1", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level2 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level2", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level3 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level3", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level4 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level4", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level5 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level5", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level6 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level6", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level7 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level7", resourceCulture);
                    }
                }
                
                internal static string PDF417ErrorLevelConverter_Level8 {
                    get {
                        return ResourceManager.GetString("PDF417ErrorLevelConverter_Level8", resourceCulture);
                    }
                }
                
                internal static string PDF417RowsConverter_Auto {
                    get {
                        return ResourceManager.GetString("PDF417RowsConverter_Auto", resourceCulture);
                    }
                }
                
                internal static System.Drawing.Bitmap Picture {
                    get {
                        object obj = ResourceManager.GetObject("Picture", resourceCulture);
                        return ((System.Drawing.Bitmap)(obj));
                    }
                }
                
                internal static string Picture_DataSourceType_Description {
                    get {
                        return ResourceManager.GetString("Picture_DataSourceType_Description", resourceCulture);
                    }
                }
                
                internal static string Picture_DataSourceType_DisplayName {
                    get {
                        return ResourceManager.GetString("Picture_DataSourceType_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Picture_Image_Description {
                    get {
                        return ResourceManager.GetString("Picture_Image_Description", resourceCulture);
                    }
                }
                
                internal static string Picture_Image_DisplayName {
                    get {
                        return ResourceManager.GetString("Picture_Image_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Picture_IOException {
                    get {
                        return ResourceManager.GetString("Picture_IOException", resourceCulture);
                    }
                }
                
                internal static string Picture_ProportionalZoom_Description {
                    get {
                        return ResourceManager.GetString("Picture_ProportionalZoom_Description", resourceCulture);
                    }
                }
                
                internal static string Picture_ProportionalZoom_DisplayName {
                    get {
                        return ResourceManager.GetString("Picture_ProportionalZoom_DisplayName", resourceCulture);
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
                
                internal static string PictureDataSourceTypeConverter_FileName {
                    get {
                        return ResourceManager.GetString("PictureDataSourceTypeConverter_FileName", resourceCulture);
                    }
                }
                
                internal static string PictureDataSourceTypeConverter_Image {
                    get {
                        return ResourceManager.GetString("PictureDataSourceTypeConverter_Image", resourceCulture);
                    }
                }
                
                internal static string PictureDataSourceTypeConverter_Text {
                    get {
                        return ResourceManager.GetString("PictureDataSourceTypeConverter_Text", resourceCulture);
                    }
                }
                
                internal static string Polyline_FillMode_Description {
                    get {
                        return ResourceManager.GetString("Polyline_FillMode_Description", resourceCulture);
                    }
                }
                
                internal static string Polyline_FillMode_DisplayName {
                    get {
                        return ResourceManager.GetString("Polyline_FillMode_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Polyline_IsClosed_Description {
                    get {
                        return ResourceManager.GetString("Polyline_IsClosed_Description", resourceCulture);
                    }
                }
                
                internal static string Polyline_IsClosed_DisplayName {
                    get {
                        return ResourceManager.GetString("Polyline_IsClosed_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Polyline_Points_Description {
                    get {
                        return ResourceManager.GetString("Polyline_Points_Description", resourceCulture);
                    }
                }
                
                internal static string Polyline_Points_DisplayName {
                    get {
                        return ResourceManager.GetString("Polyline_Points_DisplayName", resourceCulture);
                    }
                }
                
                internal static string PresentationTypeConverter_MeasureSpacing {
                    get {
                        return ResourceManager.GetString("PresentationTypeConverter_MeasureSpacing", resourceCulture);
                    }
                }
                
                internal static string PresentationTypeConverter_Paragraph {
                    get {
                        return ResourceManager.GetString("PresentationTypeConverter_Paragraph", resourceCulture);
                    }
                }
                
                internal static string PresentationTypeConverter_Zoom {
                    get {
                        return ResourceManager.GetString("PresentationTypeConverter_Zoom", resourceCulture);
                    }
                }
                
                internal static string QRCodeVersionConverter_Auto {
                    get {
                        return ResourceManager.GetString("QRCodeVersionConverter_Auto", resourceCulture);
                    }
                }
                
                internal static string ResolutionConverter_Auto {
                    get {
                        return ResourceManager.GetString("ResolutionConverter_Auto", resourceCulture);
                    }
                }
                
                internal static byte[] Rotate {
                    get {
                        object obj = ResourceManager.GetObject("Rotate", resourceCulture);
                        return ((byte[])(obj));
                    }
                }
                
                internal static string Row_Height_Description {
                    get {
                        return ResourceManager.GetString("Row_Height_Description", resourceCulture);
                    }
                }
                
                internal static string Row_Height_DisplayName {
                    get {
                        return ResourceManager.GetString("Row_Height_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_AlphabetString_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_AlphabetString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_BinaryValue_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_BinaryValue_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_DecimalValue_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_DecimalValue_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_FixedString_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_FixedString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_Hex16Value_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_Hex16Value_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_Hex32Value_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_Hex32Value_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_Hex36Value_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_Hex36Value_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_LowerCaseString_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_LowerCaseString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_OctalValue_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_OctalValue_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_RomeString_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_RomeString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string RuleType_UpperCaseString_DisplayName {
                    get {
                        return ResourceManager.GetString("RuleType_UpperCaseString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Section_EndPoint_Description {
                    get {
                        return ResourceManager.GetString("Section_EndPoint_Description", resourceCulture);
                    }
                }
                
                internal static string Section_EndPoint_DisplayName {
                    get {
                        return ResourceManager.GetString("Section_EndPoint_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Section_StartPoint_Description {
                    get {
                        return ResourceManager.GetString("Section_StartPoint_Description", resourceCulture);
                    }
                }
                
                internal static string Section_StartPoint_DisplayName {
                    get {
                        return ResourceManager.GetString("Section_StartPoint_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Shape_FillColor_Description {
                    get {
                        return ResourceManager.GetString("Shape_FillColor_Description", resourceCulture);
                    }
                }
                
                internal static string Shape_FillColor_DisplayName {
                    get {
                        return ResourceManager.GetString("Shape_FillColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Shape_LineType_Description {
                    get {
                        return ResourceManager.GetString("Shape_LineType_Description", resourceCulture);
                    }
                }
                
                internal static string Shape_LineType_DisplayName {
                    get {
                        return ResourceManager.GetString("Shape_LineType_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Shape_LineWidth_Description {
                    get {
                        return ResourceManager.GetString("Shape_LineWidth_Description", resourceCulture);
                    }
                }
                
                internal static string Shape_LineWidth_DisplayName {
                    get {
                        return ResourceManager.GetString("Shape_LineWidth_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Shape_NoGreaterHalfOfSideLength {
                    get {
                        return ResourceManager.GetString("Shape_NoGreaterHalfOfSideLength", resourceCulture);
                    }
                }
                
                internal static string Shape_StrokeColor_Description {
                    get {
                        return ResourceManager.GetString("Shape_StrokeColor_Description", resourceCulture);
                    }
                }
                
                internal static string Shape_StrokeColor_DisplayName {
                    get {
                        return ResourceManager.GetString("Shape_StrokeColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static byte[] Side {
                    get {
                        object obj = ResourceManager.GetObject("Side", resourceCulture);
                        return ((byte[])(obj));
                    }
                }
                
                internal static string StaticElement_Location_Description {
                    get {
                        return ResourceManager.GetString("StaticElement_Location_Description", resourceCulture);
                    }
                }
                
                internal static string StaticElement_Location_DisplayName {
                    get {
                        return ResourceManager.GetString("StaticElement_Location_DisplayName", resourceCulture);
                    }
                }
                
                internal static string StaticElement_Size_Description {
                    get {
                        return ResourceManager.GetString("StaticElement_Size_Description", resourceCulture);
                    }
                }
                
                internal static string StaticElement_Size_DisplayName {
                    get {
                        return ResourceManager.GetString("StaticElement_Size_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Text_Content {
                    get {
                        return ResourceManager.GetString("Text_Content", resourceCulture);
                    }
                }
                
                internal static string Text_DirectionVertical_Description {
                    get {
                        return ResourceManager.GetString("Text_DirectionVertical_Description", resourceCulture);
                    }
                }
                
                internal static string Text_DirectionVertical_DisplayName {
                    get {
                        return ResourceManager.GetString("Text_DirectionVertical_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Text_Font {
                    get {
                        return ResourceManager.GetString("Text_Font", resourceCulture);
                    }
                }
                
                internal static string Text_FrameIsBackground_Description {
                    get {
                        return ResourceManager.GetString("Text_FrameIsBackground_Description", resourceCulture);
                    }
                }
                
                internal static string Text_FrameIsBackground_DisplayName {
                    get {
                        return ResourceManager.GetString("Text_FrameIsBackground_DisplayName", resourceCulture);
                    }
                }
                
                internal static string Text_SideFrame_Description {
                    get {
                        return ResourceManager.GetString("Text_SideFrame_Description", resourceCulture);
                    }
                }
                
                internal static string Text_SideFrame_DisplayName {
                    get {
                        return ResourceManager.GetString("Text_SideFrame_DisplayName", resourceCulture);
                    }
                }
                
                internal static string TextLinks_Cells_Description {
                    get {
                        return ResourceManager.GetString("TextLinks_Cells_Description", resourceCulture);
                    }
                }
                
                internal static string TextLinks_Cells_DisplayName {
                    get {
                        return ResourceManager.GetString("TextLinks_Cells_DisplayName", resourceCulture);
                    }
                }
                
                internal static string TextLinks_FrameIsBackground_Description {
                    get {
                        return ResourceManager.GetString("TextLinks_FrameIsBackground_Description", resourceCulture);
                    }
                }
                
                internal static string TextLinks_FrameIsBackground_DisplayName {
                    get {
                        return ResourceManager.GetString("TextLinks_FrameIsBackground_DisplayName", resourceCulture);
                    }
                }
                
                internal static string TextLinks_SetSideFrame {
                    get {
                        return ResourceManager.GetString("TextLinks_SetSideFrame", resourceCulture);
                    }
                }
                
                internal static string TextLinks_SideFrame_Description {
                    get {
                        return ResourceManager.GetString("TextLinks_SideFrame_Description", resourceCulture);
                    }
                }
                
                internal static string TextLinks_SideFrame_DisplayName {
                    get {
                        return ResourceManager.GetString("TextLinks_SideFrame_DisplayName", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_Presentation_Description {
                    get {
                        return ResourceManager.GetString("TextLinksCell_Presentation_Description", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_Presentation_DisplayName {
                    get {
                        return ResourceManager.GetString("TextLinksCell_Presentation_DisplayName", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_ScalingFactor_Description {
                    get {
                        return ResourceManager.GetString("TextLinksCell_ScalingFactor_Description", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_ScalingFactor_DisplayName {
                    get {
                        return ResourceManager.GetString("TextLinksCell_ScalingFactor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_Width_Description {
                    get {
                        return ResourceManager.GetString("TextLinksCell_Width_Description", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_Width_DisplayName {
                    get {
                        return ResourceManager.GetString("TextLinksCell_Width_DisplayName", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_WordSpacing_Description {
                    get {
                        return ResourceManager.GetString("TextLinksCell_WordSpacing_Description", resourceCulture);
                    }
                }
                
                internal static string TextLinksCell_WordSpacing_DisplayName {
                    get {
                        return ResourceManager.GetString("TextLinksCell_WordSpacing_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ASCIIOnly {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ASCIIOnly", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_BackgroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_BackgroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_BackgroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_BackgroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_BarWidth_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_BarWidth_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_BarWidth_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_BarWidth_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_BaseString_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_BaseString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_BaseString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_BaseString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CapitalNumericOnly2 {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CapitalNumericOnly2", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CharacterTemplate_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CharacterTemplate_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CharacterTemplate_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CharacterTemplate_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CodeAlignment_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CodeAlignment_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CodeAlignment_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CodeAlignment_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CodeNotRequest {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CodeNotRequest", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CodePosition_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CodePosition_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_CodePosition_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_CodePosition_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_DataFormat_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_DataFormat_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_DataFormat_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_DataFormat_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_DrawCodeFlag_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_DrawCodeFlag_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_DrawCodeFlag_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_DrawCodeFlag_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ForegroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ForegroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ForegroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ForegroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_IsFixedSize_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_IsFixedSize_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_IsFixedSize_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_IsFixedSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_LettersNumericOnly {
                    get {
                        return ResourceManager.GetString("VisualBarcode_LettersNumericOnly", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_NumericOnly {
                    get {
                        return ResourceManager.GetString("VisualBarcode_NumericOnly", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_Presentation_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_Presentation_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_Presentation_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_Presentation_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_RuleString_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_RuleString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_RuleString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_RuleString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ScalingFactor_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ScalingFactor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ScalingFactor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ScalingFactor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ShowStartStopChar_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ShowStartStopChar_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ShowStartStopChar_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ShowStartStopChar_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_Text_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_Text_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_Text_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_Text_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_Type_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_Type_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_Type_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_Type_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ZoomFactor_Description {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ZoomFactor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBarcode_ZoomFactor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBarcode_ZoomFactor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualBase_Region_Description {
                    get {
                        return ResourceManager.GetString("VisualBase_Region_Description", resourceCulture);
                    }
                }
                
                internal static string VisualBase_Region_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualBase_Region_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_BackgroundMetafile_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_BackgroundMetafile_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_BackgroundMetafile_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_BackgroundMetafile_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_CreateActiveError {
                    get {
                        return ResourceManager.GetString("VisualContainer_CreateActiveError", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_HCorrect_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_HCorrect_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_HCorrect_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_HCorrect_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_IsGray_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_IsGray_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_IsGray_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_IsGray_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_JoinItems_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_JoinItems_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_JoinItems_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_JoinItems_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_Landscape_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_Landscape_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_Landscape_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_Landscape_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_MainDataSource_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_MainDataSource_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_MainDataSource_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_MainDataSource_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_Margins_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_Margins_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_Margins_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_Margins_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_PaperSize_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_PaperSize_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_PaperSize_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_PaperSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_Resolution_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_Resolution_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_Resolution_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_Resolution_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_VCorrect_Description {
                    get {
                        return ResourceManager.GetString("VisualContainer_VCorrect_Description", resourceCulture);
                    }
                }
                
                internal static string VisualContainer_VCorrect_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualContainer_VCorrect_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualControl_Font_Description {
                    get {
                        return ResourceManager.GetString("VisualControl_Font_Description", resourceCulture);
                    }
                }
                
                internal static string VisualControl_Font_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualControl_Font_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_BackgroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_BackgroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_BackgroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_BackgroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_BaseString_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_BaseString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_BaseString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_BaseString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_CharacterEncoding_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_CharacterEncoding_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_CharacterEncoding_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_CharacterEncoding_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_DataFormat_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_DataFormat_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_DataFormat_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_DataFormat_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_ForegroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_ForegroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_ForegroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_ForegroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_IsFixedSize_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_IsFixedSize_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_IsFixedSize_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_IsFixedSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_ModuleSize_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_ModuleSize_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_ModuleSize_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_ModuleSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_RuleString_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_RuleString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_RuleString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_RuleString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_ScalingFactor_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_ScalingFactor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_ScalingFactor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_ScalingFactor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_SymbolSize_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_SymbolSize_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_SymbolSize_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_SymbolSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_SymbolType_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_SymbolType_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_SymbolType_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_SymbolType_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_Text_Description {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_Text_Description", resourceCulture);
                    }
                }
                
                internal static string VisualDataMatrix_Text_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualDataMatrix_Text_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualElement_BackgroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualElement_BackgroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualElement_BackgroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualElement_BackgroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualElement_BackgroundNotPrint_Description {
                    get {
                        return ResourceManager.GetString("VisualElement_BackgroundNotPrint_Description", resourceCulture);
                    }
                }
                
                internal static string VisualElement_BackgroundNotPrint_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualElement_BackgroundNotPrint_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualElement_ForegroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualElement_ForegroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualElement_ForegroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualElement_ForegroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualElement_IsBackground_Description {
                    get {
                        return ResourceManager.GetString("VisualElement_IsBackground_Description", resourceCulture);
                    }
                }
                
                internal static string VisualElement_IsBackground_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualElement_IsBackground_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_AspectRatio_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_AspectRatio_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_AspectRatio_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_AspectRatio_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_BackgroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_BackgroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_BackgroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_BackgroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_BarWidthRatio_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_BarWidthRatio_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_BarWidthRatio_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_BarWidthRatio_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_BaseString_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_BaseString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_BaseString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_BaseString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_CharacterEncoding_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_CharacterEncoding_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_CharacterEncoding_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_CharacterEncoding_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Columns_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Columns_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Columns_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Columns_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_DataFormat_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_DataFormat_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_DataFormat_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_DataFormat_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ErrorCorrect_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ErrorCorrect_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ErrorCorrect_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ErrorCorrect_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ForegroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ForegroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ForegroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ForegroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_IsFixedSize_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_IsFixedSize_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_IsFixedSize_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_IsFixedSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_IsTruncated_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_IsTruncated_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_IsTruncated_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_IsTruncated_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ModuleWidth_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ModuleWidth_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ModuleWidth_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ModuleWidth_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Presentation_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Presentation_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Presentation_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Presentation_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Rows_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Rows_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Rows_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Rows_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_RuleString_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_RuleString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_RuleString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_RuleString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ScalingFactor_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ScalingFactor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_ScalingFactor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_ScalingFactor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Text_Description {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Text_Description", resourceCulture);
                    }
                }
                
                internal static string VisualPdf417_Text_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualPdf417_Text_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_BackgroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_BackgroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_BackgroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_BackgroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_BaseString_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_BaseString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_BaseString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_BaseString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_CharacterEncoding_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_CharacterEncoding_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_CharacterEncoding_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_CharacterEncoding_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_CompressHanzi_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_CompressHanzi_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_CompressHanzi_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_CompressHanzi_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_DataFormat_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_DataFormat_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_DataFormat_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_DataFormat_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ErrorCorrect_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ErrorCorrect_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ErrorCorrect_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ErrorCorrect_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ForegroundColor_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ForegroundColor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ForegroundColor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ForegroundColor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_IsFixedSize_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_IsFixedSize_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_IsFixedSize_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_IsFixedSize_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_OutStringLength {
                    get {
                        return ResourceManager.GetString("VisualQRCode_OutStringLength", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_Presentation_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_Presentation_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_Presentation_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_Presentation_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_RuleString_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_RuleString_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_RuleString_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_RuleString_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ScalingFactor_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ScalingFactor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ScalingFactor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ScalingFactor_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_Text_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_Text_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_Text_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_Text_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_Version_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_Version_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_Version_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_Version_DisplayName", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ZoomFactor_Description {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ZoomFactor_Description", resourceCulture);
                    }
                }
                
                internal static string VisualQRCode_ZoomFactor_DisplayName {
                    get {
                        return ResourceManager.GetString("VisualQRCode_ZoomFactor_DisplayName", resourceCulture);
                    }
                }
            }
        }
    }
}
