/*
 * Holds one comparison rule (a sign from DataCompareSign plus one or two bound values) and tests a
 * value against it with Judge. Callers either pass all parts to the four-argument constructor or
 * set the properties one by one before calling Judge. Judge compares the value to the bounds
 * through IComparable.CompareTo. The Type property is stored beside the rule but Judge does not
 * read it.
 */
using System;

using Fennerel.Math;

namespace Fennerel.Visual
{
    public class ControlCondition
    {
        #region 构造函数

        public ControlCondition()
        {
        
        }

        /// <summary>
        /// Stores the arguments as given, with no check that the parameters match the sign or each
        /// other.
        /// </summary>
        public ControlCondition(Type type,DataCompareSign judge,Object parameter1,Object parameter2)
        {
            this.Type = type;
            this.JudgeCondition = judge;
            this.Parameter1 = parameter1;
            this.Parameter2 = parameter2;
        }

        #endregion

        #region 字段

        private Type _Type;

        private DataCompareSign _JudgeCondition;

        /// <summary>
        /// Lower or single bound for most signs; for the two range signs it is the upper bound.
        /// </summary>
        private Object _Parameter1;

        /// <summary>
        /// Read only by the CloseBetween and OpenBetween cases, where it is the lower bound.
        /// </summary>
        private Object _Parameter2;

        #endregion

        #region 属性

        /// <summary>变量的数据类型。</summary>
        public Type Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>判断条件。</summary>
        public DataCompareSign JudgeCondition
        {
            get { return _JudgeCondition; }
            set { _JudgeCondition = value; }
        }

        public Object Parameter1
        {
            get { return _Parameter1; }
            set { _Parameter1 = value; }
        }

        public Object Parameter2
        {
            get { return _Parameter2; }
            set { _Parameter2 = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Returns false when value is null or does not implement IComparable, and for any sign
        /// value the switch does not list. CompareTo is called on the value with a parameter as its
        /// argument, so a parameter of another type can make CompareTo throw rather than return
        /// false.
        /// </summary>
        public Boolean Judge(Object value)
        {
            Boolean result = false;

            IComparable doc = value as IComparable;
            if (doc != null)
            {
                switch (JudgeCondition)
                {
                    case DataCompareSign.BiggerThan:
                        if (doc.CompareTo(this.Parameter1) > 0) result = true;
                        else result = false;
                        break;
                    case DataCompareSign.NoSmallerThan:
                        if (doc.CompareTo(this.Parameter1) >= 0) result = true;
                        else result = false;
                        break;
                    case DataCompareSign.Equal:
                        if (doc.CompareTo(this.Parameter1) == 0) result = true;
                        else result = false;
                        break;
                    case DataCompareSign.NoEqual:
                        {
                            Int32 comp_result = doc.CompareTo(this.Parameter1);
                            if (comp_result > 0 || comp_result < 0) result = true;
                            else result = false;
                            break;
                        }
                    // Inclusive range with Parameter1 as the top and Parameter2 as the bottom:
                    // with Parameter1 10 and Parameter2 5, values 5, 7 and 10 give true and 11
                    // gives false.
                    case DataCompareSign.CloseBetween:
                        if (doc.CompareTo(this.Parameter1) <= 0 && doc.CompareTo(this.Parameter2) >= 0) result = true;
                        else result = false;
                        break;
                    // The same range with both ends excluded: with Parameter1 10 and Parameter2 5,
                    // 7 gives true while 5 and 10 give false.
                    case DataCompareSign.OpenBetween:
                        if (doc.CompareTo(this.Parameter1) < 0 && doc.CompareTo(this.Parameter2) > 0) result = true;
                        else result = false;
                        break;
                    case DataCompareSign.NoBiggerThan:
                        if (doc.CompareTo(this.Parameter1) <= 0) result = true;
                        else result = false;
                        break;
                }
            }

            return result;
        }

        #endregion
    }
}
