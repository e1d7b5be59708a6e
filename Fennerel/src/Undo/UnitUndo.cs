/*
 * Holds the data for one undo step: an UndoKind for undo and another for redo, the affected
 * object, its index, an optional count and a message. It also holds up to eight delegate slots,
 * which callers fill after construction. The four constructors differ only in whether they set
 * Number and NotRecord. UndoType, Index, Number, Message and NotRecord are fixed once the object
 * is built. Value, RedoType, Accessary and the delegates stay publicly settable, so the object can
 * be adjusted after it is created.
 */
using System;

namespace Fennerel.Undo
{
    /// <summary>
    /// 表示一个单元撤消。
    /// </summary>
    public class UnitUndo
    {
        /// <summary>
        /// Backing field for UndoType. Only the constructors write it, through the private setter.
        /// </summary>
        private UndoKind _UndoTypeType;
        private Object _Value;
        private int _Index;
        /// <summary>
        /// Stays 0 when a constructor without a number argument is used.
        /// </summary>
        private int _Number;
        /// <summary>
        /// None of the eight delegate fields from here down is set by a constructor, so each starts
        /// null. Invoking one that was never assigned through its public setter throws
        /// NullReferenceException.
        /// </summary>
        private Insert _InsertDelegate;
        private Add _AddDelegate;
        private Remove _RemoveDelegate;
        private RemoveAt _RemoveAtDelegate;
        private RemoveRange _RemoveRangeDelegate;
        private SetValue _SetValue;
        private SetOneArray _SetOneArrayDelegate;
        private SetTwoArray _SetTwoArrayDelegate;
        /// <summary>
        /// Unlike UndoType, this can be changed after construction through the public RedoType
        /// setter.
        /// </summary>
        private UndoKind _RedoType;
        private string _Message;
        /// <summary>
        /// Stays false unless one of the two constructors that take not_record is used.
        /// </summary>
        private bool _NotRecord;
        /// <summary>
        /// No constructor sets this, so every instance starts with false until the public setter is
        /// called.
        /// </summary>
        private bool _Accessary;

        /// <summary>
        /// 初始化 UnitUndo 类的新实例。
        /// </summary>
        /// <param name="undo_type">撤消类型。</param>
        /// <param name="redo_type">恢复类型。</param>
        /// <param name="value">撤消的对象值。</param>
        /// <param name="index">撤消对象的索引位置。</param>
        /// <param name="message">单元撤消信息。</param>
        public UnitUndo(UndoKind undo_type, UndoKind redo_type, object value, int index, string message)
        {
            // Short form: Number keeps its default of 0 and NotRecord stays false.
            this.UndoType = undo_type;
            this.RedoType = redo_type;
            this.Value = value;
            this.Index = index;
            this.Message = message;
        }

        /// <summary>
        /// 初始化 UnitUndo 类的新实例。
        /// </summary>
        /// <param name="undo_type">撤消类型。</param>
        /// <param name="redo_type">恢复类型。</param>
        /// <param name="value">撤消的对象值。</param>
        /// <param name="index">撤消对象的索引位置。</param>
        /// <param name="message">单元撤消信息。</param>
        /// <param name="not_record">不记录撤消事件。</param>
        public UnitUndo(UndoKind undo_type, UndoKind redo_type, object value, int index, string message, bool not_record)
        {
            // Same as the short form, but NotRecord comes from the caller; Number still stays 0.
            this.UndoType = undo_type;
            this.RedoType = redo_type;
            this.Value = value;
            this.Index = index;
            this.Message = message;
            this.NotRecord = not_record;
        }

        /// <summary>
        /// 初始化 UnitUndo 类的新实例。
        /// </summary>
        /// <param name="undo_type">撤消类型。</param>
        /// <param name="redo_type">恢复类型。</param>
        /// <param name="value">撤消的对象值。</param>
        /// <param name="index">撤消对象的索引位置。</param>
        /// <param name="number">撤消对象的个数。</param>
        /// <param name="message">单元撤消信息。</param>
        public UnitUndo(UndoKind undo_type, UndoKind redo_type, object value, int index, int number, string message)
        {
            // Sets Number from the caller; NotRecord stays false.
            this.UndoType = undo_type;
            this.RedoType = redo_type;
            this.Value = value;
            this.Index = index;
            this.Number = number;
            this.Message = message;
        }

        /// <summary>
        /// 初始化 UnitUndo 类的新实例。
        /// </summary>
        /// <param name="undo_type">撤消类型。</param>
        /// <param name="redo_type">恢复类型。</param>
        /// <param name="value">撤消的对象值。</param>
        /// <param name="index">撤消对象的索引位置。</param>
        /// <param name="number">撤消对象的个数。</param>
        /// <param name="message">单元撤消信息。</param>
        /// <param name="not_record">不记录撤消事件。</param>
        public UnitUndo(UndoKind undo_type, UndoKind redo_type, object value, int index, int number, string message, bool not_record)
        {
            // Full form that sets every constructor-assignable member. The other three
            // constructors set a subset of these.
            this.UndoType = undo_type;
            this.RedoType = redo_type;
            this.Value = value;
            this.Index = index;
            this.Number = number;
            this.Message = message;
            this.NotRecord = not_record;
        }

        /// <summary>
        /// 获取撤消的类型。
        /// </summary>
        public UndoKind UndoType
        {
            get
            {
                return this._UndoTypeType;
            }

            private set
            {
                this._UndoTypeType = value;
            }
        }

        /// <summary>
        /// 获取或设置撤消对象的值。
        /// </summary>
        public object Value
        {
            get
            {
                return this._Value;
            }

            // Public, unlike Index and Number, so the stored object can be replaced after the
            // entry exists.
            set
            {
                this._Value = value;
            }
        }

        /// <summary>
        /// 获取撤消对象的索引信息 。
        /// </summary>
        public int Index
        {
            get
            {
                return this._Index;
            }

            // Private, so the index given to the constructor cannot change later.
            private set
            {
                this._Index = value;
            }
        }

        /// <summary>
        /// 获取撤消的长度。
        /// </summary>
        public int Number
        {
            get
            {
                return this._Number;
            }

            // Private, so the count given to the constructor cannot change later; it reads 0 for
            // entries built without one.
            private set
            {
                this._Number = value;
            }
        }

        /// <summary>
        /// 获取或设置 Insert 代理。
        /// </summary>
        public Insert Insert
        {
            get
            {
                return this._InsertDelegate;
            }

            // This property has the same name as its delegate type, as do the other seven delegate
            // properties. Assigning null clears the slot.
            set
            {
                this._InsertDelegate = value;
            }
        }

        /// <summary>
        /// 获取或设置 Add 代理。
        /// </summary>
        public Add Add
        {
            get
            {
                return this._AddDelegate;
            }

            set
            {
                this._AddDelegate = value;
            }
        }

        /// <summary>
        /// 获取或设置 Remove 代理。
        /// </summary>
        public Remove Remove
        {
            get
            {
                return this._RemoveDelegate;
            }

            set
            {
                this._RemoveDelegate = value;
            }
        }

        /// <summary>
        /// 获取或设置 RemoveAt 代理。
        /// </summary>
        public RemoveAt RemoveAt
        {
            get
            {
                return this._RemoveAtDelegate;
            }

            set
            {
                this._RemoveAtDelegate = value;
            }
        }

        /// <summary>
        /// 获取或设置 RemoveRange 代理。
        /// </summary>
        public RemoveRange RemoveRange
        {
            get
            {
                return this._RemoveRangeDelegate;
            }

            set
            {
                this._RemoveRangeDelegate = value;
            }
        }

        /// <summary>
        /// 获取或设置 SetValue 代理。
        /// </summary>
        public SetValue SetValue
        {
            get
            {
                return this._SetValue;
            }

            set
            {
                this._SetValue = value;
            }
        }

        /// <summary>
        /// 获取或设置 SetOneArray 代理。
        /// </summary>
        public SetOneArray SetOneArray
        {
            get
            {
                return this._SetOneArrayDelegate;
            }

            set
            {
                this._SetOneArrayDelegate = value;
            }
        }

        /// <summary>
        /// 获取或设置 SetTwoArray 代理。
        /// </summary>
        public SetTwoArray SetTwoArray
        {
            get
            {
                return this._SetTwoArrayDelegate;
            }

            set
            {
                this._SetTwoArrayDelegate = value;
            }
        }

        /// <summary>
        /// 获取或设置撤消的重做类型。
        /// </summary>
        public UndoKind RedoType
        {
            get
            {
                return this._RedoType;
            }

            // Public setter, so the redo kind can change after construction while UndoType cannot.
            set
            {
                this._RedoType = value;
            }
        }

        /// <summary>
        /// 获取撤消的信息。
        /// </summary>
        public string Message
        {
            get
            {
                return this._Message;
            }

            private set
            {
                this._Message = value;
            }
        }

        /// <summary>
        /// 获取是否不记录撤消事件。
        /// </summary>
        public bool NotRecord
        {
            get
            {
                return this._NotRecord;
            }

            // Private, so the flag is fixed by the constructor that was chosen.
            private set
            {
                this._NotRecord = value;
            }
        }

        /// <summary>
        /// 获取或设置是否增加附带选项。
        /// </summary>
        public bool Accessary
        {
            get
            {
                return this._Accessary;
            }

            // The only way to turn this flag on, since no constructor sets it.
            set
            {
                this._Accessary = value;
            }
        }
    }
}
