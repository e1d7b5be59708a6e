/*
 * Stores a signed integer as a list of digits, most significant first, in a base equal to the
 * number of registered rules, and converts it to and from a string through the rule maps.
 * Arithmetic works directly on the digits, then calls Calibrate when IsCalibrated reports
 * out-of-range or mixed-sign digits. Calibrate rebuilds one long from the digits and splits it
 * again. The base is read from the rule count at every call, so rules go in before Value is set or
 * arithmetic runs.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Fennerel.Math
{
    public class MultiAry
    {
        /// <summary>
        /// After Calibrate, a negative number has only zero or negative digits, and zero is an
        /// empty list.
        /// </summary>
        private Collection<long> _Values = new Collection<long>();
        private Dictionary<long, char> _CharDictionary = new Dictionary<long, char>();
        private Dictionary<char, long> _LongDictionary = new Dictionary<char, long>();

        public int Ary
        {
            // With digits 0 through 9 registered, the base is 10.
            get { return LongDictionary.Count; }
        }

        public Collection<long> Values
        {
            get { return _Values; }
        }

        private Dictionary<long, char> CharDictionary
        {
            get { return _CharDictionary; }
        }

        private Dictionary<char, long> LongDictionary
        {
            get { return _LongDictionary; }
        }

        public string Value
        {
            get
            {
                // An empty digit list yields an empty string, and a digit with no rule makes the
                // lookup throw KeyNotFoundException.
                string value = "";
                foreach (long number in Values)
                {
                    value += CharDictionary[number].ToString();
                }
                return value;
            }
            set
            {
                // Clearing first makes null or empty mean zero. An unmapped character throws after
                // the earlier digits were already added.
                Values.Clear();
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                string wk = value;
                for (int index = 0; index < wk.Length; index++)
                {
                    char c = wk[index];
                    Values.Add(LongDictionary[c]);
                }
            }
        }

        public void AddRule(long value, char dispChar)
        {
            // A repeated value throws before either map changes. A repeated character throws after
            // CharDictionary already holds the new entry.
            CharDictionary.Add(value, dispChar);
            LongDictionary.Add(dispChar, value);
        }

        public void ClearRule()
        {
            CharDictionary.Clear();
            LongDictionary.Clear();
        }

        public void Add(MultiAry ary)
        {
            // Leading zeros align both lists at the least significant end. Digits are then added
            // without carrying: in base 10, [9] plus [3] gives [12], and Calibrate turns that into
            // [1,2].
            while (Values.Count < ary.Values.Count)
            {
                Values.Insert(0, 0);
            }
            for (int i = 1; i <= ary.Values.Count; i++)
            {
                Values[Values.Count - i] += ary.Values[ary.Values.Count - i];
            }
            if (!IsCalibrated)
            {
                Calibrate();
            }
        }

        public void Add(long value)
        {
            // An empty list means zero, so one zero digit is created to receive the value.
            if (Values.Count <= 0)
            {
                Values.Add(0);
            }
            Values[Values.Count - 1] += value;
            if (!IsCalibrated)
            {
                Calibrate();
            }
        }

        public void Subtract(MultiAry ary)
        {
            while (Values.Count < ary.Values.Count)
            {
                Values.Insert(0, 0);
            }
            for (int i = 1; i <= ary.Values.Count; i++)
            {
                // Digits may go negative here: in base 10, [1,0] minus [3] gives [1,-3], which
                // Calibrate folds to 7 and stores as [7].
                Values[Values.Count - i] -= ary.Values[ary.Values.Count - i];
            }
            if (!IsCalibrated)
            {
                Calibrate();
            }
        }

        public void Multiply(long value)
        {
            for (int i = 0; i <= Values.Count - 1; i++)
            {
                // Each digit is scaled on its own, and carries are left to Calibrate.
                Values[i] *= value;
            }
            if (!IsCalibrated)
            {
                Calibrate();
            }
        }

        public void Divide(long value)
        {
            // The result is always re-split, so no IsCalibrated check is needed. In base 10, [4,2]
            // divided by 5 gives 42/5 = 8, stored as [8].
            long quotient = 0;
            foreach (long num in Values)
            {
                long number = num;
                quotient *= Ary;
                quotient += number;
            }
            quotient /= value;
            Values.Clear();
            for (; System.Math.Abs(quotient) != 0; quotient /= Ary)
            {
                Values.Insert(0, quotient % Ary);
            }
        }

        public void Subtract(long value)
        {
            if (Values.Count <= 0)
            {
                Values.Add(0);
            }
            Values[Values.Count - 1] -= value;
            if (!IsCalibrated)
            {
                Calibrate();
            }
        }

        public void Calibrate()
        {
            // Each step shifts the running total one place and adds the next digit, so the whole
            // number must fit in a long.
            long quotient = 0;
            foreach (long num in Values)
            {
                long number = num;
                quotient *= Ary;
                quotient += number;
            }
            Values.Clear();
            // The C# remainder keeps the dividend's sign, so a negative total yields non-positive
            // digits.
            for ( ;System.Math.Abs(quotient) != 0; quotient /= Ary)
            {
                Values.Insert(0, quotient % Ary);
            }
        }

        public bool IsCalibrated
        {
            get
            {
                if (Values.Count <= 0)
                {
                    return true;
                }
                bool isNegative = false;
                // The sign comes from the least significant digit, and every digit must be below
                // the base in magnitude and never of the opposite sign.
                if (Values[Values.Count - 1] < 0)
                {
                    isNegative = true;
                }
                foreach (long num in Values)
                {
                    long number = num;
                    if (System.Math.Abs(number) >= Ary)
                    {
                        return false;
                    }
                    if (isNegative && number > 0)
                    {
                        return false;
                    }
                    if (!isNegative && number < 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
