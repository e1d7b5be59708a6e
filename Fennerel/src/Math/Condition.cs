/*
 * Defines a comparison rule and the exception type used for bad data. ControlCondition stores a
 * comparison sign and one or two parameters, and Judge tests a value against them through
 * IComparable.CompareTo; Parameter2 is used only in the Between case. DataException carries an
 * optional message, a DataExceptionType, and the invalid and expected values. When no message is
 * given, Message picks a resource string by the type on first read and keeps it.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

namespace Fennerel.Math
{
    /// <summary>
    /// 表示一个控制条件，并提供对数据的判断操作
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class ControlCondition
    {
        /// <summary>
        /// Declared type of the parameters; Judge never reads it, so setting it does not change how
        /// values are compared.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private Type _Type;
        /// <summary>
        /// Selects the comparison Judge performs; only the seven signs handled in Judge's switch
        /// can ever produce true.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private DataCompareSign _JudgeCondition;
        [Obfuscation(Exclude = true)]
        private object _Parameter1;
        /// <summary>
        /// Read only in the Between case, where the code treats it as the lower bound.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private object _Parameter2;

        /// <summary>
        /// 初始化控制条件类的新实例
        /// </summary>
        public ControlCondition() { }
        /// <summary>
        /// 初始化控制条件类的新实例
        /// </summary>
        /// <param name="type">参数的类型</param>
        /// <param name="judge">用来判断的方式</param>
        /// <param name="parameter1">参数1</param>
        /// <param name="parameter2">参数2，仅在类型为DataCompareSign.Between时使用，其他类型请设为null</param>
        public ControlCondition(Type type, DataCompareSign judge, object parameter1, object parameter2)
        {
            // Values are stored through the property setters exactly as given, with no check that
            // the parameters match the declared type.
            Type = type;
            JudgeCondition = judge;
            Parameter1 = parameter1;
            Parameter2 = parameter2;
        }

        /// <summary>
        /// 获取或设置参数的类型
        /// </summary>
        public Type Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        /// <summary>
        /// 获取或设置判断符
        /// </summary>
        public DataCompareSign JudgeCondition
        {
            get
            {
                return _JudgeCondition;
            }
            set
            {
                _JudgeCondition = value;
            }
        }
        /// <summary>
        /// 获取或设置参数1
        /// </summary>
        public object Parameter1
        {
            get
            {
                return _Parameter1;
            }
            set
            {
                _Parameter1 = value;
            }
        }
        /// <summary>
        /// 获取或设置参数2
        /// </summary>
        public object Parameter2
        {
            get
            {
                return _Parameter2;
            }
            set
            {
                _Parameter2 = value;
            }
        }

        /// <summary>
        /// 根据控制参数对相应数据进行判断
        /// </summary>
        /// <param name="value">用于进行比对的数据值</param>
        /// <returns>比对结果</returns>
        public bool Judge(object value)
        {
            // Starts false so that non-comparable input, null and an unhandled sign all yield
            // false rather than throwing.
            bool t = false;
            // The as cast yields null both for a null value and for objects without IComparable,
            // so such values skip the switch entirely.
            IComparable data = value as IComparable;
            if (data != null)
            {
                // Every case puts the judged value on the left, so a sign reads as "value op
                // parameter". For built-in types such as int, CompareTo throws ArgumentException
                // when the parameter has another runtime type (an int value against a double
                // parameter 5.0), so parameters need the same runtime type as the values being
                // judged.
                switch (JudgeCondition)
                {
                    case DataCompareSign.GreaterThan:
                        if (data.CompareTo(Parameter1) > 0)
                            t = true;
                        else
                            t = false;
                        break;
                    case DataCompareSign.GreaterEqual:
                        if (data.CompareTo(Parameter1) >= 0)
                            t = true;
                        else
                            t = false;
                        break;
                    case DataCompareSign.Equal:
                        if (data.CompareTo(Parameter1) == 0)
                            t = true;
                        else
                            t = false;
                        break;
                    case DataCompareSign.NotEqual:
                        // Any nonzero result counts as not equal, making this the exact inverse of
                        // the Equal case.
                        int v = data.CompareTo(Parameter1);
                        if (v > 0 || v < 0)
                            t = true;
                        else
                            t = false;
                        break;
                    case DataCompareSign.Between:
                        // Inclusive at both ends, with Parameter1 as the upper bound and
                        // Parameter2 as the lower. For Parameter1 = 10 and Parameter2 = 1, a value
                        // of 5 gives CompareTo(10) < 0 and CompareTo(1) > 0, so true; 11 gives
                        // false.
                        if (data.CompareTo(Parameter1) <= 0 && data.CompareTo(Parameter2) >= 0)
                            t = true;
                        else
                            t = false;
                        break;
                    case DataCompareSign.LessEqual:
                        if (data.CompareTo(Parameter1) <= 0)
                            t = true;
                        else
                            t = false;
                        break;
                    case DataCompareSign.LessThan:
                        if (data.CompareTo(Parameter1) < 0)
                            t = true;
                        else
                            t = false;
                        break;
                    // Any other sign value leaves t false.
                    default:
                        break;
                }
            }
            return t;
        }
    }

    /// <summary>
    /// 数据异常
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class DataException : Exception
    {
        /// <summary>
        /// Null until a constructor supplies a message or the Message getter fills it from
        /// resources on first read.
        /// </summary>
        [Obfuscation(Exclude = true)]
        string _Message;
        /// <summary>
        /// Value that caused the error; stored as given and exposed only through InvalidData.
        /// </summary>
        [Obfuscation(Exclude = true)]
        object _InvalidData;
        /// <summary>
        /// Expected value paired with the invalid one; only stored and exposed, never compared with
        /// anything here.
        /// </summary>
        [Obfuscation(Exclude = true)]
        object _ValidData;
        /// <summary>
        /// Left at the enum's default value by constructors that take no type, and in that case
        /// still drives the resource choice in Message.
        /// </summary>
        [Obfuscation(Exclude = true)]
        DataExceptionType _ExceptionType;

        /// <summary>
        /// 提供错误信息初始化类的实例
        /// </summary>
        /// <param name="message">错误信息</param>
        public DataException(string message)
        {
            // No constructor passes the message to the Exception base, so the text is available
            // only through the overridden Message property.
            _Message = message;
        }
        /// <summary>
        /// 提供错误的数据初始化类的实例
        /// </summary>
        /// <param name="invalid_data">错误的数据</param>
        /// <param name="valid_data">正确的数据</param>
        public DataException(object invalid_data, object valid_data)
        {
            // Neither message nor type is given here, so Message later falls back to the resource
            // for the default ExceptionType.
            _InvalidData = invalid_data;
            _ValidData = valid_data;
        }
        /// <summary>
        /// 提供错误信息和错误的数据初始化类的实例
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <param name="invalid_data">错误的数据</param>
        /// <param name="valid_data">正确的数据</param>
        public DataException(string message, object invalid_data, object valid_data)
        {
            _Message = message;
            _InvalidData = invalid_data;
            _ValidData = valid_data;
        }
        /// <summary>
        /// 提供异常的类型初始化类的实例
        /// </summary>
        /// <param name="type">异常的类型</param>
        public DataException(DataExceptionType type)
        {
            _ExceptionType = type;
        }
        /// <summary>
        /// 提供错误信息和异常的类型初始化类的实例
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <param name="type">异常的类型</param>
        public DataException(string message, DataExceptionType type)
        {
            _Message = message;
            _ExceptionType = type;
        }
        /// <summary>
        /// 提供异常的类型和错误的数据初始化类的实例
        /// </summary>
        /// <param name="type">异常的类型</param>
        /// <param name="invalid_data">错误的数据</param>
        /// <param name="valid_data">正确的数据</param>
        public DataException(DataExceptionType type, object invalid_data, object valid_data)
        {
            _ExceptionType = type;
            _InvalidData = invalid_data;
            _ValidData = valid_data;
        }
        /// <summary>
        /// 提供错误信息、异常的类型和错误的数据初始化类的实例
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <param name="type">异常的类型</param>
        /// <param name="invalid_data">错误的数据</param>
        /// <param name="valid_data">正确的数据</param>
        public DataException(string message, DataExceptionType type, object invalid_data, object valid_data)
        {
            _Message = message;
            _ExceptionType = type;
            _InvalidData = invalid_data;
            _ValidData = valid_data;
        }

        /// <summary>
        /// 获取引发异常的数据
        /// </summary>
        public object InvalidData
        {
            get
            {
                return _InvalidData;
            }
        }
        /// <summary>
        /// 获取正确的数据
        /// </summary>
        public object ValidData
        {
            get
            {
                return _ValidData;
            }
        }
        /// <summary>
        /// 获取异常的类型
        /// </summary>
        public DataExceptionType ExceptionType
        {
            get
            {
                return _ExceptionType;
            }
        }
        /// <summary>
        /// 获取异常信息
        /// </summary>
        public override string Message
        {
            get
            {
                // A message passed to a constructor always takes precedence over the type-based
                // text.
                if (_Message != null)
                {
                    return _Message;
                }
                else
                {
                    // Maps each known type to its resource string and caches it in _Message, so
                    // the lookup runs at most once per instance; any other type value gets the
                    // unknown-error text.
                    switch (ExceptionType)
                    {
                        case DataExceptionType.TypeError:
                            _Message = Properties.Resources.DE_TypeError;
                            break;
                        case DataExceptionType.FormatError:
                            _Message = Properties.Resources.DE_FormatError;
                            break;
                        case DataExceptionType.OutReach:
                            _Message = Properties.Resources.DE_OutReach;
                            break;
                        case DataExceptionType.InvalidChar:
                            _Message = Properties.Resources.DE_InvalidChar;
                            break;
                        case DataExceptionType.Null:
                            _Message = Properties.Resources.DE_Null;
                            break;
                        case DataExceptionType.PrecisionDisaccord:
                            _Message = Properties.Resources.DE_PrecisionDisaccord;
                            break;
                        case DataExceptionType.NoResult:
                            _Message = Properties.Resources.DE_NoResult;
                            break;
                        case DataExceptionType.ResultError:
                            _Message = Properties.Resources.DE_ResultError;
                            break;
                        default:
                            _Message = Properties.Resources.DE_Unknown;
                            break;
                    }
                }
                return _Message;
            }
        }
    }
}
