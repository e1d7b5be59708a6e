using System;
using System.Reflection;

namespace Fennerel.Documents
{
    /// <summary>
    /// 文档：视图编辑、保存到文件并从文件打开的内容
    /// </summary>
    public abstract class Document
    {
        /// <summary>
        /// A new document carries the running program's version; Load replaces it with the
        /// version the file was written by.
        /// </summary>
        private Version _Version = Assembly.GetExecutingAssembly().GetName().Version;

        /// <summary>
        /// 获取文档文件的版本
        /// </summary>
        public Version Version
        {
            get { return _Version; }
            protected set { _Version = value; }
        }

        /// <summary>
        /// 从文件打开文档
        /// </summary>
        /// <param name="file">文件名</param>
        public abstract void Load(string file);
        /// <summary>
        /// 将文档保存到文件
        /// </summary>
        /// <param name="file">文件名</param>
        public abstract void Store(string file);
    }
}
