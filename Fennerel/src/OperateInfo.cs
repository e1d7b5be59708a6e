using System;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Undo;

namespace Fennerel
{
    /// <summary>
    /// 操作信息，在视图、工作层与数据层之间传递一个命令及其状态
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class OperateInfo
    {
        private string _Code;
        private string _Command;
        private object _Parameter;
        private Type _ClassType;
        private Cursor _Cursor;
        private bool _Effective;
        private bool _Done;
        private OperateType _Classified;
        private UndoMode _UndoMode;

        /// <summary>
        /// 初始化 OperateInfo 类的新实例
        /// </summary>
        /// <param name="code">操作命令，同时作为操作代码</param>
        public OperateInfo(string code)
        {
            // The one text names the command that receivers switch on and is also the code until
            // a receiver sets another; for an undo group it is the caption.
            this._Code = code;
            this._Command = code;
        }
        /// <summary>
        /// 初始化 OperateInfo 类的新实例
        /// </summary>
        /// <param name="code">操作命令</param>
        /// <param name="mode">撤消方式</param>
        public OperateInfo(string code, UndoMode mode)
            : this(code)
        {
            this._UndoMode = mode;
        }
        /// <summary>
        /// 初始化 OperateInfo 类的新实例
        /// </summary>
        /// <param name="code">操作命令</param>
        /// <param name="type">操作的分类</param>
        public OperateInfo(string code, OperateType type)
            : this(code)
        {
            this._Classified = type;
        }
        /// <summary>
        /// 初始化 OperateInfo 类的新实例
        /// </summary>
        /// <param name="code">操作命令</param>
        /// <param name="parameter">操作参数</param>
        /// <param name="type">操作的分类</param>
        public OperateInfo(string code, object parameter, OperateType type)
            : this(code)
        {
            this._Parameter = parameter;
            this._Classified = type;
        }

        /// <summary>
        /// 获取或设置操作代码
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        /// <summary>
        /// 获取或设置操作命令
        /// </summary>
        public string Command
        {
            get { return _Command; }
            set { _Command = value; }
        }
        /// <summary>
        /// 获取或设置操作参数
        /// </summary>
        public object Parameter
        {
            get { return _Parameter; }
            set { _Parameter = value; }
        }
        /// <summary>
        /// 获取或设置操作要创建的类型
        /// </summary>
        public Type ClassType
        {
            get { return _ClassType; }
            set { _ClassType = value; }
        }
        /// <summary>
        /// 获取或设置操作使用的光标
        /// </summary>
        public Cursor Cursor
        {
            get { return _Cursor; }
            set { _Cursor = value; }
        }
        /// <summary>
        /// 获取或设置操作当前是否有效
        /// </summary>
        public bool Effective
        {
            get { return _Effective; }
            set { _Effective = value; }
        }
        /// <summary>
        /// 获取或设置操作是否已被处理
        /// </summary>
        public bool Done
        {
            get { return _Done; }
            set { _Done = value; }
        }
        /// <summary>
        /// 获取或设置操作的分类
        /// </summary>
        public OperateType Classified
        {
            get { return _Classified; }
            set { _Classified = value; }
        }
        /// <summary>
        /// 获取或设置撤消方式
        /// </summary>
        public UndoMode UndoMode
        {
            get { return _UndoMode; }
            set { _UndoMode = value; }
        }
    }
}
