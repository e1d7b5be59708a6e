using System;
using System.Globalization;
using System.Reflection;

namespace Fennerel.Math
{
    /// <summary>
    /// 四则运算表达式：数字、+ - * /、括号与正负号
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class MathExpresstion
    {
        private string _Expression;
        private int _Position;

        /// <summary>
        /// 初始化 MathExpresstion 类的新实例
        /// </summary>
        /// <param name="expression">表达式文本</param>
        public MathExpresstion(string expression)
        {
            _Expression = expression;
        }

        /// <summary>
        /// 检查文本是不是一个合法的表达式
        /// </summary>
        /// <param name="expression">表达式文本</param>
        /// <returns>合法则返回真，否则返回假</returns>
        public static bool CheckExp(string expression)
        {
            // Null or empty text is invalid without parsing.
            if (String.IsNullOrEmpty(expression))
                return false;
            // Only a FormatException counts as invalid; other exceptions propagate. "1/0" is valid
            // because it gives infinity.
            try
            {
                new MathExpresstion(expression).ExpValue();
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// 计算表达式的值
        /// </summary>
        /// <returns>表达式的值</returns>
        public double ExpValue()
        {
            // Reset so the same instance can be evaluated again.
            _Position = 0;
            double value = ParseSum();
            SkipBlank();
            // Trailing text is rejected, e.g. "1 2".
            if (_Position < _Expression.Length)
                throw new FormatException(_Expression);
            return value;
        }

        /// <summary>
        /// Sum: product (('+' | '-') product)*, left to right, so "8-2-1" = 5.
        /// </summary>
        private double ParseSum()
        {
            double value = ParseProduct();
            while (true)
            {
                SkipBlank();
                if (Peek('+')) { _Position++; value += ParseProduct(); }
                else if (Peek('-')) { _Position++; value -= ParseProduct(); }
                else return value;
            }
        }

        /// <summary>
        /// Binds tighter than +/-: "2+3*4" = 14. Division by zero yields infinity or NaN, not an
        /// error.
        /// </summary>
        private double ParseProduct()
        {
            double value = ParseFactor();
            while (true)
            {
                SkipBlank();
                if (Peek('*')) { _Position++; value *= ParseFactor(); }
                else if (Peek('/')) { _Position++; value /= ParseFactor(); }
                else return value;
            }
        }

        private double ParseFactor()
        {
            SkipBlank();
            // Unary signs recurse: "--3" = 3, and "-2*3" signs only the 2.
            if (Peek('+')) { _Position++; return ParseFactor(); }
            if (Peek('-')) { _Position++; return -ParseFactor(); }
            if (Peek('('))
            {
                _Position++;
                double value = ParseSum();
                SkipBlank();
                if (!Peek(')'))
                    throw new FormatException(_Expression);
                _Position++;
                return value;
            }
            int start = _Position;
            // The scan takes only digits and dots, so there is no exponent form. "1.2.3" passes
            // the scan, but double.Parse then throws FormatException.
            while (_Position < _Expression.Length && (Char.IsDigit(_Expression[_Position]) || _Expression[_Position] == '.'))
                _Position++;
            if (start == _Position)
                throw new FormatException(_Expression);
            // Invariant culture keeps '.' as the decimal point under any locale.
            return double.Parse(_Expression.Substring(start, _Position - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }

        private bool Peek(char c)
        {
            return _Position < _Expression.Length && _Expression[_Position] == c;
        }

        private void SkipBlank()
        {
            while (_Position < _Expression.Length && Char.IsWhiteSpace(_Expression[_Position]))
                _Position++;
        }
    }
}
