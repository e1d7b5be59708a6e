using System;

namespace Fennerel.Documents
{
    /// <summary>
    /// 文档操作出错时引发的异常
    /// </summary>
    public class DocumentException : Exception
    {
        private DocumentExceptionType _ExceptionType;

        /// <summary>
        /// 初始化 DocumentException 类的新实例
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <param name="innerException">引起此异常的异常</param>
        public DocumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// 获取或设置异常的类型
        /// </summary>
        public DocumentExceptionType ExceptionType
        {
            get { return _ExceptionType; }
            set { _ExceptionType = value; }
        }
    }
}
