namespace Fennerel.Documents
{
    /// <summary>
    /// 文档异常的类型
    /// </summary>
    public enum DocumentExceptionType
    {
        /// <summary>
        /// 未知的错误
        /// </summary>
        Unknown,
        /// <summary>
        /// 文档不能创建
        /// </summary>
        NotCreate,
        /// <summary>
        /// 文档不能打开
        /// </summary>
        NotOpen,
        /// <summary>
        /// 文档不能保存
        /// </summary>
        NotSave,
        /// <summary>
        /// 文档不能另存
        /// </summary>
        NotSaveAs,
        /// <summary>
        /// 由模板新建文档时出错
        /// </summary>
        ExportException,
        /// <summary>
        /// 保存为模板时出错
        /// </summary>
        SaveException
    }
}
