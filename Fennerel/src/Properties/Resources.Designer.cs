namespace Fennerel.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Fennerel.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Icon Access {
            get {
                object obj = ResourceManager.GetObject("Access", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string AccessDataSourceForm_TableNotEmpty {
            get {
                return ResourceManager.GetString("AccessDataSourceForm_TableNotEmpty", resourceCulture);
            }
        }

        internal static string AddSchemeColumnForm_ColumnAlreadyExists {
            get {
                return ResourceManager.GetString("AddSchemeColumnForm_ColumnAlreadyExists", resourceCulture);
            }
        }

        internal static string AddSchemeColumnForm_ColumnNameNotEmpty {
            get {
                return ResourceManager.GetString("AddSchemeColumnForm_ColumnNameNotEmpty", resourceCulture);
            }
        }

        internal static string AddSchemeColumnForm_OperateNotEmpty {
            get {
                return ResourceManager.GetString("AddSchemeColumnForm_OperateNotEmpty", resourceCulture);
            }
        }

        internal static string AddSchemeJoinForm_OuterJoinConditionNotEmpty {
            get {
                return ResourceManager.GetString("AddSchemeJoinForm_OuterJoinConditionNotEmpty", resourceCulture);
            }
        }

        internal static string AddSchemeNameForm_SchemeNameAlreadyExists {
            get {
                return ResourceManager.GetString("AddSchemeNameForm_SchemeNameAlreadyExists", resourceCulture);
            }
        }

        internal static string AddSchemeNameForm_SchemeNameCannotBeEmpty {
            get {
                return ResourceManager.GetString("AddSchemeNameForm_SchemeNameCannotBeEmpty", resourceCulture);
            }
        }

        internal static string AggregateType_Avg_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_Avg_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string AggregateType_Count_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_Count_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string AggregateType_GroupBy_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_GroupBy_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string AggregateType_GroupConcat_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_GroupConcat_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string AggregateType_Max_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_Max_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string AggregateType_Min_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_Min_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string AggregateType_None_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_None_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string AggregateType_Sum_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("AggregateType_Sum_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string BooleanConverter_False {
            get {
                return ResourceManager.GetString("BooleanConverter_False", resourceCulture);
            }
        }

        internal static string BooleanConverter_True {
            get {
                return ResourceManager.GetString("BooleanConverter_True", resourceCulture);
            }
        }

        internal static string CategoryByCultureAttribute_Operation {
            get {
                return ResourceManager.GetString("CategoryByCultureAttribute_Operation", resourceCulture);
            }
        }

        internal static string Collection_NotFindIndex {
            get {
                return ResourceManager.GetString("Collection_NotFindIndex", resourceCulture);
            }
        }

        internal static string DataCompareSign_Contains_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataCompareSign_Contains_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataCompareSign_Custom_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataCompareSign_Custom_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataCompareSign_In_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataCompareSign_In_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataCompareSign_NotContains_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataCompareSign_NotContains_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataCompareSignConverter_Contains {
            get {
                return ResourceManager.GetString("DataCompareSignConverter_Contains", resourceCulture);
            }
        }

        internal static string DataCompareSignConverter_NotContains {
            get {
                return ResourceManager.GetString("DataCompareSignConverter_NotContains", resourceCulture);
            }
        }

        internal static string DataElement_Friday {
            get {
                return ResourceManager.GetString("DataElement_Friday", resourceCulture);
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

        internal static string DataElement_Sunday {
            get {
                return ResourceManager.GetString("DataElement_Sunday", resourceCulture);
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

        internal static string DataJionSign_And_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataJionSign_And_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataJionSign_Or_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataJionSign_Or_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataJionSignConverter_And {
            get {
                return ResourceManager.GetString("DataJionSignConverter_And", resourceCulture);
            }
        }

        internal static string DataJionSignConverter_Or {
            get {
                return ResourceManager.GetString("DataJionSignConverter_Or", resourceCulture);
            }
        }

        internal static string DataLayerCollection_AddChild {
            get {
                return ResourceManager.GetString("DataLayerCollection_AddChild", resourceCulture);
            }
        }

        internal static string DataLayerCollection_Clear {
            get {
                return ResourceManager.GetString("DataLayerCollection_Clear", resourceCulture);
            }
        }

        internal static string DataLayerCollection_InsertChild {
            get {
                return ResourceManager.GetString("DataLayerCollection_InsertChild", resourceCulture);
            }
        }

        internal static string DataLayerCollection_Null {
            get {
                return ResourceManager.GetString("DataLayerCollection_Null", resourceCulture);
            }
        }

        internal static string DataLayerCollection_RemoveChild {
            get {
                return ResourceManager.GetString("DataLayerCollection_RemoveChild", resourceCulture);
            }
        }

        internal static string DataLayerCollection_SetItem {
            get {
                return ResourceManager.GetString("DataLayerCollection_SetItem", resourceCulture);
            }
        }

        internal static string DataSource_CanNotUpdateDataSource {
            get {
                return ResourceManager.GetString("DataSource_CanNotUpdateDataSource", resourceCulture);
            }
        }

        internal static string DataSource_CanNotUpdateSqlDataSource {
            get {
                return ResourceManager.GetString("DataSource_CanNotUpdateSqlDataSource", resourceCulture);
            }
        }

        internal static string DataSource_DataSourceItemDisplayNameNotEmpty {
            get {
                return ResourceManager.GetString("DataSource_DataSourceItemDisplayNameNotEmpty", resourceCulture);
            }
        }

        internal static string DataSource_DataSourceItemNameNotEmpty {
            get {
                return ResourceManager.GetString("DataSource_DataSourceItemNameNotEmpty", resourceCulture);
            }
        }

        internal static string DataSource_DataSourceNameNotEmpty {
            get {
                return ResourceManager.GetString("DataSource_DataSourceNameNotEmpty", resourceCulture);
            }
        }

        internal static string DataSource_TableNameNotEmpty {
            get {
                return ResourceManager.GetString("DataSource_TableNameNotEmpty", resourceCulture);
            }
        }

        internal static string DataSourceContainer_LinkDataSourceFail {
            get {
                return ResourceManager.GetString("DataSourceContainer_LinkDataSourceFail", resourceCulture);
            }
        }

        internal static string DataSourceContainer_NotAddSameName {
            get {
                return ResourceManager.GetString("DataSourceContainer_NotAddSameName", resourceCulture);
            }
        }

        internal static string DataSourceContainer_NotExistDataSource {
            get {
                return ResourceManager.GetString("DataSourceContainer_NotExistDataSource", resourceCulture);
            }
        }

        internal static string DataSourceOption_NotUseContainsOrNotContains {
            get {
                return ResourceManager.GetString("DataSourceOption_NotUseContainsOrNotContains", resourceCulture);
            }
        }

        internal static string DataSourceOption_SetAutoSQLSelected {
            get {
                return ResourceManager.GetString("DataSourceOption_SetAutoSQLSelected", resourceCulture);
            }
        }

        internal static string DataSourceOption_SQLStatementsCanNotEmpty {
            get {
                return ResourceManager.GetString("DataSourceOption_SQLStatementsCanNotEmpty", resourceCulture);
            }
        }

        internal static string DataSourceType_Access {
            get {
                return ResourceManager.GetString("DataSourceType_Access", resourceCulture);
            }
        }

        internal static string DataSourceType_Access_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataSourceType_Access_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataSourceType_Excel {
            get {
                return ResourceManager.GetString("DataSourceType_Excel", resourceCulture);
            }
        }

        internal static string DataSourceType_Excel_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataSourceType_Excel_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataSourceType_Handwork {
            get {
                return ResourceManager.GetString("DataSourceType_Handwork", resourceCulture);
            }
        }

        internal static string DataSourceType_Handwork_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataSourceType_Handwork_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataSourceType_MSSQL {
            get {
                return ResourceManager.GetString("DataSourceType_MSSQL", resourceCulture);
            }
        }

        internal static string DataSourceType_MSSQL_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataSourceType_MSSQL_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataSourceType_ODBC {
            get {
                return ResourceManager.GetString("DataSourceType_ODBC", resourceCulture);
            }
        }

        internal static string DataSourceType_ODBC_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("DataSourceType_ODBC_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string DataSourceType_Text {
            get {
                return ResourceManager.GetString("DataSourceType_Text", resourceCulture);
            }
        }

        internal static string DE_FormatError {
            get {
                return ResourceManager.GetString("DE_FormatError", resourceCulture);
            }
        }

        internal static string DE_InvalidChar {
            get {
                return ResourceManager.GetString("DE_InvalidChar", resourceCulture);
            }
        }

        internal static string DE_NoResult {
            get {
                return ResourceManager.GetString("DE_NoResult", resourceCulture);
            }
        }

        internal static string DE_Null {
            get {
                return ResourceManager.GetString("DE_Null", resourceCulture);
            }
        }

        internal static string DE_OutReach {
            get {
                return ResourceManager.GetString("DE_OutReach", resourceCulture);
            }
        }

        internal static string DE_PrecisionDisaccord {
            get {
                return ResourceManager.GetString("DE_PrecisionDisaccord", resourceCulture);
            }
        }

        internal static string DE_ResultError {
            get {
                return ResourceManager.GetString("DE_ResultError", resourceCulture);
            }
        }

        internal static string DE_TypeError {
            get {
                return ResourceManager.GetString("DE_TypeError", resourceCulture);
            }
        }

        internal static string DE_Unknown {
            get {
                return ResourceManager.GetString("DE_Unknown", resourceCulture);
            }
        }

        internal static string Document_AddDataLayer {
            get {
                return ResourceManager.GetString("Document_AddDataLayer", resourceCulture);
            }
        }

        internal static string Document_Clear {
            get {
                return ResourceManager.GetString("Document_Clear", resourceCulture);
            }
        }

        internal static string Document_Landscape {
            get {
                return ResourceManager.GetString("Document_Landscape", resourceCulture);
            }
        }

        internal static string Document_NotCreate {
            get {
                return ResourceManager.GetString("Document_NotCreate", resourceCulture);
            }
        }

        internal static string Document_NotOpen {
            get {
                return ResourceManager.GetString("Document_NotOpen", resourceCulture);
            }
        }

        internal static string Document_NotSave {
            get {
                return ResourceManager.GetString("Document_NotSave", resourceCulture);
            }
        }

        internal static string Document_NotSaveAs {
            get {
                return ResourceManager.GetString("Document_NotSaveAs", resourceCulture);
            }
        }

        internal static string Document_RemoveDataLayer {
            get {
                return ResourceManager.GetString("Document_RemoveDataLayer", resourceCulture);
            }
        }

        internal static string Document_SetGraphicsAngle {
            get {
                return ResourceManager.GetString("Document_SetGraphicsAngle", resourceCulture);
            }
        }

        internal static string Document_SetGraphicsUnit {
            get {
                return ResourceManager.GetString("Document_SetGraphicsUnit", resourceCulture);
            }
        }

        internal static string Document_SetIsEmpty {
            get {
                return ResourceManager.GetString("Document_SetIsEmpty", resourceCulture);
            }
        }

        internal static string Document_SetIsModified {
            get {
                return ResourceManager.GetString("Document_SetIsModified", resourceCulture);
            }
        }

        internal static string Document_SetLocation {
            get {
                return ResourceManager.GetString("Document_SetLocation", resourceCulture);
            }
        }

        internal static string Document_SetMargins {
            get {
                return ResourceManager.GetString("Document_SetMargins", resourceCulture);
            }
        }

        internal static string Document_SetPageSize {
            get {
                return ResourceManager.GetString("Document_SetPageSize", resourceCulture);
            }
        }

        internal static string Document_SetSize {
            get {
                return ResourceManager.GetString("Document_SetSize", resourceCulture);
            }
        }

        internal static string Document_SetZoomScale {
            get {
                return ResourceManager.GetString("Document_SetZoomScale", resourceCulture);
            }
        }

        internal static string Document_Unknown {
            get {
                return ResourceManager.GetString("Document_Unknown", resourceCulture);
            }
        }

        internal static System.Drawing.Icon Excel {
            get {
                object obj = ResourceManager.GetObject("Excel", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string ExcelDataSourceForm_TableNotEmpty {
            get {
                return ResourceManager.GetString("ExcelDataSourceForm_TableNotEmpty", resourceCulture);
            }
        }

        internal static System.Drawing.Icon HandWork {
            get {
                object obj = ResourceManager.GetObject("HandWork", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string JoinItem_JoinInvalid {
            get {
                return ResourceManager.GetString("JoinItem_JoinInvalid", resourceCulture);
            }
        }

        internal static string LabelApplication_DataSourceAndTableNotEmpty {
            get {
                return ResourceManager.GetString("LabelApplication_DataSourceAndTableNotEmpty", resourceCulture);
            }
        }

        internal static string LabelApplication_DataSourceNotEmpty {
            get {
                return ResourceManager.GetString("LabelApplication_DataSourceNotEmpty", resourceCulture);
            }
        }

        internal static string LabelApplication_DataSourceServerUserTableNotEmpty {
            get {
                return ResourceManager.GetString("LabelApplication_DataSourceServerUserTableNotEmpty", resourceCulture);
            }
        }

        internal static string LengthMargins_Bottom_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Bottom_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthMargins_Bottom_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Bottom_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthMargins_Left_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Left_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthMargins_Left_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Left_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthMargins_Right_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Right_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthMargins_Right_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Right_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthMargins_Top_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Top_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthMargins_Top_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthMargins_Top_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthPoint_X_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthPoint_X_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthPoint_Y_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthPoint_Y_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthRectangle_Height_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthRectangle_Height_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthRectangle_Height_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthRectangle_Height_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthRectangle_Width_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthRectangle_Width_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthRectangle_Width_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthRectangle_Width_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthRectangle_X_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthRectangle_X_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthRectangle_Y_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthRectangle_Y_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthSize_Height_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthSize_Height_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthSize_Height_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthSize_Height_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthSize_Width_DescriptionByCulture {
            get {
                return ResourceManager.GetString("LengthSize_Width_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string LengthSize_Width_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("LengthSize_Width_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string LengthUnitAttribute_DisplayName {
            get {
                return ResourceManager.GetString("LengthUnitAttribute_DisplayName", resourceCulture);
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

        internal static string Matrix_NoInverseMatrix {
            get {
                return ResourceManager.GetString("Matrix_NoInverseMatrix", resourceCulture);
            }
        }

        internal static string Matrix_RowAndArrayLengthNotEquals {
            get {
                return ResourceManager.GetString("Matrix_RowAndArrayLengthNotEquals", resourceCulture);
            }
        }

        internal static string Matrix_RowAndColumnNotEquals {
            get {
                return ResourceManager.GetString("Matrix_RowAndColumnNotEquals", resourceCulture);
            }
        }

        internal static System.Drawing.Icon MSSQL {
            get {
                object obj = ResourceManager.GetObject("MSSQL", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string MSSQLDataSourceForm_DataSourceServerUserTableNotEmpty {
            get {
                return ResourceManager.GetString("MSSQLDataSourceForm_DataSourceServerUserTableNotEmpty", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap notepad {
            get {
                object obj = ResourceManager.GetObject("notepad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon ODBC {
            get {
                object obj = ResourceManager.GetObject("ODBC", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string ODBCDataSourceForm_DataSourceAndTableNotEmpty {
            get {
                return ResourceManager.GetString("ODBCDataSourceForm_DataSourceAndTableNotEmpty", resourceCulture);
            }
        }

        internal static string Register_NotExport {
            get {
                return ResourceManager.GetString("Register_NotExport", resourceCulture);
            }
        }

        internal static string SelectScheme_CannotSetMoreThanOnePrimaryTable {
            get {
                return ResourceManager.GetString("SelectScheme_CannotSetMoreThanOnePrimaryTable", resourceCulture);
            }
        }

        internal static string SelectScheme_ItemsCannotBeEmpty {
            get {
                return ResourceManager.GetString("SelectScheme_ItemsCannotBeEmpty", resourceCulture);
            }
        }

        internal static string SelectScheme_NotSetPrimaryTable {
            get {
                return ResourceManager.GetString("SelectScheme_NotSetPrimaryTable", resourceCulture);
            }
        }

        internal static string SelectScheme_RelationshipCannotBeEmpty {
            get {
                return ResourceManager.GetString("SelectScheme_RelationshipCannotBeEmpty", resourceCulture);
            }
        }

        internal static string SelectSchemeOptionForm_SchemeErrorMessage {
            get {
                return ResourceManager.GetString("SelectSchemeOptionForm_SchemeErrorMessage", resourceCulture);
            }
        }

        internal static string SqlExecuteAdapter_BlankValue {
            get {
                return ResourceManager.GetString("SqlExecuteAdapter_BlankValue", resourceCulture);
            }
        }

        internal static string TargetDataSource_BindingName_DescriptionByCulture {
            get {
                return ResourceManager.GetString("TargetDataSource_BindingName_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string TargetDataSource_BindingName_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("TargetDataSource_BindingName_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string TargetDataSource_Name_DescriptionByCulture {
            get {
                return ResourceManager.GetString("TargetDataSource_Name_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string TargetDataSource_Name_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("TargetDataSource_Name_DisplayNameByCulture", resourceCulture);
            }
        }

        internal static string TargetDataSource_TableName_DescriptionByCulture {
            get {
                return ResourceManager.GetString("TargetDataSource_TableName_DescriptionByCulture", resourceCulture);
            }
        }

        internal static string TargetDataSource_TableName_DisplayNameByCulture {
            get {
                return ResourceManager.GetString("TargetDataSource_TableName_DisplayNameByCulture", resourceCulture);
            }
        }
    }
}
