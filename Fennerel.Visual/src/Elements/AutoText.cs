/*
 * Produces sequence text for a drawn text element from two strings: a rule string that describes
 * the parts, and a base string that holds their starting values. CheckRuleString parses the rule
 * string into Rule objects. CheckBaseString then cuts the base string into segments in rule order
 * and checks each segment against the character set of its rule. The property setters run both
 * checks against the element's own collections, re-check the old value and throw when a new value
 * fails. BuldingAutoText steps each segment by Span times a record index, with carry or borrow for
 * letters and padding or trimming for numbers. DisplayText feeds it the fill container's
 * DataIndex.
 */
using System;
using System.Text;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Design;

using Fennerel.Visual.Properties;
using Fennerel.Forms;
using Fennerel.Math;
using Fennerel.VectorGraphics;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;


namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 自动文本类
    /// </summary>
    public class AutoText : TextLine
    {
        /// <summary>
        /// When true, a new rule string that the current base string does not fit is still accepted
        /// without an exception. EditContentMethod turns it on only around the rule assignment.
        /// </summary>
        private bool _PauseCheckBaseString = false;
        /// <summary>
        /// Stored exactly as assigned, including any outer spaces. It starts empty, and an empty
        /// base string produces no segments, so the element shows no generated text until it is
        /// set.
        /// </summary>
        private string _BaseString = "";
        /// <summary>
        /// Kept in the case it was assigned in. CheckRuleString upper-cases and trims only its own
        /// local copy while parsing.
        /// </summary>
        private string _RuleString = "";
        /// <summary>
        /// Holds the segments cut from the trimmed base string, one for each rule except
        /// RomeString, in rule order. Every CheckBaseString call made through the setters refills
        /// it, and BuldingAutoText reads it by position.
        /// </summary>
        private StringCollection _BaseStringCollection = new StringCollection();
        /// <summary>
        /// Holds the parsed Rule objects in the order their parts appear in the rule string.
        /// CheckRuleString clears and refills this same object in place, so the field always refers
        /// to the collection created here.
        /// </summary>
        private Collection<Rule> _RuleCollection = new Collection<Rule>();

        /// <summary>
        /// Passes the location and the flag straight to the TextLine constructor. Both strings and
        /// both collections start empty, so DisplayText falls back to base.DisplayText until both
        /// strings are set.
        /// </summary>
        public AutoText(PointF location, bool b_create):base(location, b_create)
        {

        }

        /// <summary>
        /// Leaves all rule state at the field defaults and runs TextLine's parameterless
        /// constructor.
        /// </summary>
        public AutoText()
        {
        }

        /// <summary>
        /// 编辑内容用方法
        /// </summary>
        protected override void EditContentMethod()
        {
            // Edits both strings together in AutoTextRuleForm, which is loaded with the current
            // values first. Nothing changes unless the dialog returns OK. Each setter validates
            // and may throw, so an invalid pair from the form surfaces here as an exception.
            AutoTextRuleForm frmAutoTextRule = new AutoTextRuleForm();
            frmAutoTextRule.RuleString = this.RuleString;
            frmAutoTextRule.BaseString = this.BaseString;
            if (frmAutoTextRule.ShowDialog() == DialogResult.OK)
            {
                // The rule string is applied with the base-string check paused, because the old
                // base string may not fit the new rules. The new base string is then validated
                // against the new rules when it is set.
                this.PauseCheckBaseString = true;
                this.RuleString = frmAutoTextRule.RuleString;
                this.PauseCheckBaseString = false;
                // If the form returns the same base string as before, this setter returns without
                // checking it. The segments are then the ones the RuleString setter has just
                // rebuilt for the new rules.
                this.BaseString = frmAutoTextRule.BaseString;
            }
        }

        /// <summary>
        /// 获取或设置示例文本
        /// </summary>
        [
        Browsable(false),
        Obfuscation(Exclude = true)
        ]
        public new string Text
        {
            // Text is redeclared with Browsable(false), which hides it from the property grid.
            // Both accessors pass straight through to TextLine.Text, and OnBaseStringChanged
            // writes the base string here.
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// 获取或设置自动文本前致文本
        /// </summary>
        [
        CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual"),
        DisplayNameByCulture("AutoText_BaseString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual"),
        DescriptionByCulture("AutoText_BaseString_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual"),
        Obfuscation(Exclude = true),
        Editor(typeof(Visual.Elements.BaseStringUITypeEditor), typeof(UITypeEditor))
        ]
        public string BaseString
        {
            // The property grid edits this value with BaseStringUITypeEditor, and its localized
            // category, name and description come from the named resource class. A value from the
            // editor is assigned through the setter below, so it is validated the same way as a
            // value set in code.
            get
            {
                return this._BaseString;
            }
            set
            {
                // This test is ordinal and case-sensitive, unlike the one in RuleString, so "ab"
                // and "AB" count as different base strings. Assigning the current value again does
                // nothing and fires no event.
                if (this._BaseString != value)
                {
                    string error_message;
                    // Passing the live collections refills the segments that BuldingAutoText
                    // reads. That is why, on failure, the old value is checked again: the segments
                    // are rebuilt for the current base string before the exception is thrown.
                    if (CheckBaseString(value,this.BaseStringCollection,this.RuleCollection, out error_message))
                    {
                        // The stored value keeps any surrounding spaces, while the segments
                        // already in BaseStringCollection come from the trimmed text. The change
                        // handler then copies the value into Text.
                        this._BaseString = value;
                        this.OnBaseStringChanged(EventArgs.Empty);
                    }
                    else
                    {
                        string backmessage;
                        CheckBaseString(this._BaseString, this.BaseStringCollection, this.RuleCollection, out backmessage);
                        // The exception is a plain System.Exception whose message is the formatted
                        // resource text from the failed check, so a caller has no narrower type to
                        // catch.
                        throw new Exception(error_message);
                    }
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid. Within this class it is set only by EditContentMethod and
        /// read only by the RuleString setter. Changing it re-checks nothing, so turning it back
        /// off does not validate the current pair.
        /// </summary>
        [
        Browsable(false)
        ]
        public bool PauseCheckBaseString
        {
            get
            {
                return this._PauseCheckBaseString;
            }
            set
            {
                if (this._PauseCheckBaseString !=value)
                {
                    this._PauseCheckBaseString = value;
                }
            }
        }

        /// <summary>
        /// 设置规则字符串
        /// </summary>
        /// <param name="rulestring"></param>
        private void SetRuleString(string rulestring)
        {
            // Goes through the RuleString property, so the same parsing, rollback and exceptions
            // apply.
            this.RuleString = rulestring;
        }

        /// <summary>
        /// 设置基本字符串
        /// </summary>
        /// <param name="basetring"></param>
        private void SetBaseString(string basetring)
        {
            // Goes through the BaseString property, so the value is validated against the current
            // rules and an invalid one throws.
            this.BaseString = basetring;
        }

        /// <summary>
        /// 获取或设置自动文本生成规则
        /// </summary>
        [
        Obfuscation(Exclude = true),
        CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual"),
        DisplayNameByCulture("AutoText_RuleString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual"),
        DescriptionByCulture("AutoText_RuleString_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual"),
        Editor(typeof(Visual.Elements.RuleStringUITypeEditor), typeof(UITypeEditor))

        ]
        public string RuleString
        {
            // The property grid edits this value with RuleStringUITypeEditor. One assignment can
            // change both collections, because the rules are parsed again and the current base
            // string is then cut again under them.
            get
            {
                return this._RuleString;
            }
            set
            {
                // The comparison ignores case, which matches the upper-cased parsing.
                if (String.Compare(this._RuleString, value, true) != 0)
                {
                    string error_message;
                    // A successful check replaces RuleCollection in place. On failure, the
                    // previous rule string is parsed again to restore the rules, and then the
                    // exception is thrown.
                    if (CheckRuleString(value, this.RuleCollection, out error_message))
                    {
                        // Stored as assigned, neither upper-cased nor trimmed, even though
                        // RuleCollection was built from the upper-cased, trimmed copy.
                        this._RuleString = value;
                        this.OnRuleStringChanged(EventArgs.Empty);
                        // After new rules are applied, the current base string must still fit
                        // them. If it does not, the exception is thrown after the rule string has
                        // already been stored and the change event has fired.
                        if (this.RuleCollection.Count >= 1)
                        {
                            // The stored segments are rebuilt for the new rules. While the check is
                            // paused, a mismatch does not throw.
                            if (CheckBaseString(this.BaseString, this.BaseStringCollection, this.RuleCollection, out error_message) == false && this.PauseCheckBaseString == false)
                            {
                                throw new Exception(error_message);
                            }
                        }
                    }
                    else
                    {
                        string backmessage;
                        CheckRuleString(this._RuleString, this.RuleCollection, out backmessage);
                        throw new Exception(error_message);
                    }
                }
            }
        }

        /// <summary>
        /// Only forwards to TextLine.OnTextChanged and adds no behaviour of its own.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        /// <summary>
        /// 值发生改变后触发
        /// </summary>
        public event EventHandler BaseStringChanged;

        /// <summary>
        /// 规则字符串发生改变后触发
        /// </summary>
        public event EventHandler RuleStringChanged;

        /// <summary>
        /// 触发BaseStringChanged事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBaseStringChanged(EventArgs e)
        {
            // Text mirrors the base string, so the element shows the starting value as its sample
            // text.
            this.Text = BaseString;
            // Handlers run after Text has been updated, so they see Text and BaseString holding
            // the same value.
            if (this.BaseStringChanged != null)
            {
                this.BaseStringChanged(this, e);
            }
        }

        /// <summary>
        /// 触发RuleStringChanged事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnRuleStringChanged(EventArgs e)
        {
            // These handlers run before the RuleString setter checks the base string again. A
            // handler can therefore see RuleCollection already replaced while BaseStringCollection
            // still holds the segments cut under the old rules.
            if (this.RuleStringChanged != null)
            {
                this.RuleStringChanged(this, e);
            }
            // A rule change does not write Text, so a refresh of the region from
            // GetVisualUpdateRegion is requested here. DisplayText builds the generated text from
            // the collections on its next read.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// 用于检查基本字符串是否合法的方法
        /// </summary>
        /// <param name="str_base">要被检查合法性的字符串</param>
        /// <param name="str_bases">将拆分后的基本字符串保存在这个集合中，如果保存不需要则可以设为NULL</param>
        /// <param name="rules">自动文本生成规则的集合</param>
        /// <param name="error_message">用于保存产生的错误信息的字符串</param>
        /// <returns>返回的验证结果</returns>
        public static bool CheckBaseString(string str_base, StringCollection str_bases, Collection<Rule> rules, out string error_message)
        {
            // When the caller passes null, the segments go into a throwaway collection, which
            // turns the call into a check only. A collection that is passed in is cleared first,
            // even if the check then fails.
            if (str_bases == null)
                str_bases = new StringCollection();
            else
                str_bases.Clear();

            // An empty base string counts as valid and leaves the segment collection empty.
            // BuldingAutoText then reports that the rules are not defined.
            if (String.IsNullOrEmpty(str_base))
            {
                // With no base string the rules are never looked at, so this returns true even
                // when the rule collection is empty or null.
                error_message = "";
                return true;
            }
            
            // The base string is trimmed here but not in the stored BaseString. The segments are
            // cut from the trimmed text.
            str_base = str_base.Trim();
            // index is the cursor into the trimmed base string, and each rule starts reading where
            // the previous one stopped. For example, the rules C2 and N0+1 applied to "AB0042"
            // give the segments "AB" and "0042" and leave index at 6.
            int index = 0;
            // A non-empty base string with no rules fails with the not-set message. At this point
            // the segment collection has already been cleared.
            if (rules.Count<=0)
            {
                error_message = Resources.AutoText_RuleStringNotSetted;
                return false;
            }
            else
            {
                // The rules consume the base string from left to right, and each one advances
                // index by the width it accepts. Characters left over after the last rule are
                // allowed and ignored.
                foreach (Rule rule in rules)
                {
                    RuleType type = rule.Type;
                    switch (type)
                    {
                        case RuleType.FixedString:
                            // A fixed part takes the next Digit characters of any kind. A C0 part
                            // passes this test at any position and adds an empty segment.
                            if (index + rule.Digit <= str_base.Length)
                            {
                                index += rule.Digit;
                                // index is moved first, so the substring starts at index - Digit.
                                // For example, at index 2 with Digit 3, index becomes 5 and the
                                // segment is characters 2 to 4.
                                str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                            }
                            else
                            {
                                // The error points at the last character of the base string,
                                // because this rule would read past its end.
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Letter parts coming from CheckRuleString always have Digit of at least
                        // 1, so this loop reads exactly Digit characters, each from a-z or A-Z.
                        // The length check above keeps every read of str_base[index] in range.
                        case RuleType.AlphabetString:
                            if (index + rule.Digit <= str_base.Length)
                            {

                                for (int i = 0; i <= rule.Digit - 1; i++)
                                {
                                    if ((str_base[index] >= 'a' && str_base[index] <= 'z') || (str_base[index] >= 'A' && str_base[index] <= 'Z'))
                                    {
                                        index++;
                                    }
                                    else
                                    {
                                        // A mismatch reports the 1-based position of the offending
                                        // character and the character itself. For example, "AB1"
                                        // under A3 reports position 3 and '1'.
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                // The segment is added only after all Digit characters have
                                // passed, so a failing rule adds nothing to the collection.
                                str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        case RuleType.DecimalValue:
                            if (index + rule.Digit <= str_base.Length)
                            {
                                // A Digit of 0 means a variable-width number. This case consumes
                                // every following character that fits the radix, so a
                                // variable-width rule followed by a numeric rule of the same radix
                                // leaves nothing for the second rule.
                                if (rule.Digit == 0)
                                {
                                    // A variable-width number must begin with at least one digit,
                                    // so an empty run is an error at the current position.
                                    if (str_base[index] >= '0' && str_base[index] <= '9')
                                    {
                                        int len = 0;
                                        // The end-of-string check sits inside the loop because the
                                        // condition reads str_base[index] before testing the
                                        // length.
                                        while (str_base[index] >= '0' && str_base[index] <= '9')
                                        {
                                            len++;
                                            index++;
                                            if (index >= str_base.Length)
                                            {
                                                break;
                                            }
                                        }
                                        // len counts the characters taken, so the segment is the
                                        // len characters that end at the new index.
                                        str_bases.Add(str_base.Substring(index - len, len));
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                else
                                {
                                    // In the fixed-width case, N3 on "12a" fails at position 3
                                    // with 'a', while N3 on "1234" takes "123" and leaves "4" for
                                    // the next rule.
                                    for (int i = 0; i <= rule.Digit - 1; i++)
                                    {
                                        if (str_base[index] >= '0' && str_base[index] <= '9')
                                        {
                                            index++;
                                        }
                                        else
                                        {
                                            error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                            return false;
                                        }
                                    }
                                    str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                                }
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Hex16 accepts 0-9 and a-f in either case. The case is kept in the
                        // segment and is upper-cased only in BuldingAutoText.
                        case RuleType.Hex16Value:
                            if (index + rule.Digit <= str_base.Length)
                            {
                                if (rule.Digit == 0)
                                {
                                    if ((str_base[index] >= '0' && str_base[index] <= '9') || (str_base[index] >= 'a' && str_base[index] <= 'f') || (str_base[index] >= 'A' && str_base[index] <= 'F'))
                                    {
                                        int len = 0;
                                        // As with decimal, a variable-width hex run is greedy.
                                        // Under H0+1 followed by A1+1, the base "1AB" gives the
                                        // hex part all three characters, so the letter part finds
                                        // nothing left and fails.
                                        while ((str_base[index] >= '0' && str_base[index] <= '9') || (str_base[index] >= 'a' && str_base[index] <= 'f') || (str_base[index] >= 'A' && str_base[index] <= 'F'))
                                        {
                                            len++;
                                            index++;
                                            if (index >= str_base.Length)
                                            {
                                                break;
                                            }
                                        }
                                        str_bases.Add(str_base.Substring(index - len, len));
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i <= (rule.Digit - 1); i++)
                                    {
                                        if ((str_base[index] >= '0' && str_base[index] <= '9') || (str_base[index] >= 'a' && str_base[index] <= 'f') || (str_base[index] >= 'A' && str_base[index] <= 'F'))
                                        {
                                            index++;
                                        }
                                        else
                                        {
                                            error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                            return false;
                                        }
                                    }
                                    str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                                }
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Hex32 accepts digits and any letter in either case except I, L, O and Q,
                        // which matches the 32-symbol table in BuldingAutoText.
                        case RuleType.Hex32Value:
                            if (index + rule.Digit <= str_base.Length)
                            {
                                if (rule.Digit == 0)
                                {
                                    if ((str_base[index] >= '0' && str_base[index] <= '9') ||
                                        (str_base[index] >= 'a' && str_base[index] <= 'z' && str_base[index] != 'i' && str_base[index] != 'l' && str_base[index] != 'o' && str_base[index] != 'q') ||
                                        (str_base[index] >= 'A' && str_base[index] <= 'Z' && str_base[index] <= 'f' && str_base[index] != 'I' && str_base[index] != 'L' && str_base[index] != 'O' && str_base[index] != 'Q'))//0-9 A-Z 33 -32
                                    {
                                        int len = 0;
                                        while ((str_base[index] >= '0' && str_base[index] <= '9') ||
                                            (str_base[index] >= 'a' && str_base[index] <= 'z' && str_base[index] != 'i' && str_base[index] != 'l' && str_base[index] != 'o' && str_base[index] != 'q') ||
                                            (str_base[index] >= 'A' && str_base[index] <= 'Z' && str_base[index] <= 'f' && str_base[index] != 'I' && str_base[index] != 'L' && str_base[index] != 'O' && str_base[index] != 'Q'))
                                        {
                                            len++;
                                            index++;
                                            if (index >= str_base.Length)
                                            {
                                                break;
                                            }
                                        }
                                        str_bases.Add(str_base.Substring(index - len, len));
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i <= (rule.Digit - 1); i++)
                                    {
                                        if ((str_base[index] >= '0' && str_base[index] <= '9') ||
                                            (str_base[index] >= 'a' && str_base[index] <= 'z' && str_base[index] != 'i' && str_base[index] != 'l' && str_base[index] != 'o' && str_base[index] != 'q') ||
                                            (str_base[index] >= 'A' && str_base[index] <= 'Z' && str_base[index] <= 'f' && str_base[index] != 'I' && str_base[index] != 'L' && str_base[index] != 'O' && str_base[index] != 'Q'))//0-9 A-Z 33 -32
                                        {
                                            index++;
                                        }
                                        else
                                        {
                                            error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                            return false;
                                        }
                                    }
                                    str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                                }
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Hex36 accepts any digit or letter, in either case.
                        case RuleType.Hex36Value:
                            if (index + rule.Digit <= str_base.Length)
                            {
                                if (rule.Digit == 0)
                                {
                                    if ((str_base[index] >= '0' && str_base[index] <= '9') ||
                                        (str_base[index] >= 'a' && str_base[index] <= 'z') ||
                                        (str_base[index] >= 'A' && str_base[index] <= 'Z'))//0-9 A-Z 36 -26
                                    {
                                        int len = 0;
                                        while ((str_base[index] >= '0' && str_base[index] <= '9') ||
                                            (str_base[index] >= 'a' && str_base[index] <= 'z') ||
                                            (str_base[index] >= 'A' && str_base[index] <= 'Z'))
                                        {
                                            len++;
                                            index++;
                                            if (index >= str_base.Length)
                                            {
                                                break;
                                            }
                                        }
                                        str_bases.Add(str_base.Substring(index - len, len));
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i <= (rule.Digit - 1); i++)
                                    {
                                        if ((str_base[index] >= '0' && str_base[index] <= '9') ||
                                            (str_base[index] >= 'a' && str_base[index] <= 'z') ||
                                            (str_base[index] >= 'A' && str_base[index] <= 'Z'))//0-9 A-Z 36 -26
                                        {
                                            index++;
                                        }
                                        else
                                        {
                                            error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                            return false;
                                        }
                                    }
                                    str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                                }
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Binary segments accept only the characters 0 and 1, in both the
                        // fixed-width and the variable-width branch.
                        case RuleType.BinaryValue:
                            if (index + rule.Digit <= str_base.Length)
                            {
                                if (rule.Digit == 0)
                                {
                                    if (str_base[index] >= '0' && str_base[index] <= '1')
                                    {
                                        int len = 0;
                                        while (str_base[index] >= '0' && str_base[index] <= '1')
                                        {
                                            len++;
                                            index++;
                                            if (index >= str_base.Length)
                                            {
                                                break;
                                            }
                                        }
                                        str_bases.Add(str_base.Substring(index - len, len));
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i <= rule.Digit - 1; i++)
                                    {
                                        if (str_base[index] >= '0' && str_base[index] <= '1')
                                        {
                                            index++;
                                        }
                                        else
                                        {
                                            error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                            return false;
                                        }
                                    }
                                    str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                                }
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Octal segments accept 0-7, so an '8' or a '9' is reported at its
                        // position.
                        case RuleType.OctalValue:
                            if (index + rule.Digit <= str_base.Length)
                            {
                                if (rule.Digit == 0)
                                {
                                    if (str_base[index] >= '0' && str_base[index] <= '7')
                                    {
                                        int len = 0;
                                        while (str_base[index] >= '0' && str_base[index] <= '7')
                                        {
                                            len++;
                                            index++;
                                            if (index >= str_base.Length)
                                            {
                                                break;
                                            }
                                        }
                                        str_bases.Add(str_base.Substring(index - len, len));
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i <= (rule.Digit - 1); i++)
                                    {
                                        if (str_base[index] >= '0' && str_base[index] <= '7')
                                        {
                                            index++;
                                        }
                                        else
                                        {
                                            error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                            return false;
                                        }
                                    }
                                    str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                                }
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Lower-case parts accept only a-z, so an upper-case letter fails here
                        // even though an AlphabetString part would take it.
                        case RuleType.LowerCaseString:
                            if (index + rule.Digit <= str_base.Length)
                            {

                                for (int i = 0; i <= rule.Digit - 1; i++)
                                {
                                    if ((str_base[index] >= 'a' && str_base[index] <= 'z'))
                                    {
                                        index++;
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // Upper-case parts accept only A-Z.
                        case RuleType.UpperCaseString:
                            if (index + rule.Digit <= str_base.Length)
                            {

                                for (int i = 0; i <= rule.Digit - 1; i++)
                                {
                                    if ((str_base[index] >= 'A' && str_base[index] <= 'Z'))
                                    {
                                        index++;
                                    }
                                    else
                                    {
                                        error_message = String.Format(Resources.AutoText_BaseStringError, index + 1, str_base[index]);
                                        return false;
                                    }
                                }
                                str_bases.Add(str_base.Substring(index - rule.Digit, rule.Digit));
                            }
                            else
                            {
                                error_message = String.Format(Resources.AutoText_BaseStringError, str_base.Length, str_base[str_base.Length - 1]);
                                return false;
                            }
                            break;
                        // RomeString consumes no characters and adds no segment.
                        case RuleType.RomeString:
                            //Do nothing..
                            break;
                    }
                }
            }
            // Reached when every rule was satisfied. Characters past the last rule stay out of the
            // segments, so "AB12" under C2 gives just "AB".
            error_message = "";
            return true;
        }

        /// <summary>
        /// 用于检查规则字符串是否合法的方法
        /// </summary>
        /// <param name="str_rule"></param>
        /// <param name="rules"></param>
        /// <param name="error_message"></param>
        /// <returns></returns>
        public static bool CheckRuleString(string str_rule, Collection<Rule> rules, out string error_message)
        {
            // As in CheckBaseString, null turns this into a check only, and a supplied collection
            // is cleared first. A failed parse leaves that collection holding the parts read
            // before the error, which is why the setter parses the old string again.
            if (rules == null)
                rules = new Collection<Rule>();
            else
                rules.Clear();

            // A null or empty rule string is valid and leaves the collection empty.
            if (String.IsNullOrEmpty(str_rule))
            {
                error_message = "";
                return true;
            }

            // Rule letters are matched in upper case, so a rule string is case-insensitive. The
            // same comparison in RuleString's setter ignores case for the same reason.
            str_rule = str_rule.ToUpper();
            // This Start value is replaced before the loop, and parsing begins in ChildRuleStart.
            NumberState state = NumberState.Start;
            int index = 0;
            // Trimming removes only the outer spaces. A space between parts reaches ChildRuleStart
            // and fails as an unknown letter. A string of spaces trims to empty, so the loop never
            // runs.
            str_rule = str_rule.Trim();
            state = NumberState.ChildRuleStart;
            // The parser loops between ChildRuleStart, a type state and ChildRuleEnd until the
            // whole string has been used, or until one part fails to parse.
            while (str_rule.Length >= 1 && state != NumberState.End && state != NumberState.Error)
            {
                Rule current_rule;
                switch (state)
                {
                    case NumberState.ChildRuleStart:
                        // Each part begins with one type letter, which is read here without moving
                        // index, and the matching parser then checks it or skips it. For example,
                        // in "C2N4+1" 'C' is read at index 0 and 'N' at index 2.
                        switch (str_rule[index])
                        {
                            case 'C':
                                state = NumberState.ConstString;
                                break;
                            case 'L':
                                state = NumberState.LowerCaseString;
                                break;
                            case 'U':
                                state = NumberState.UpperCaseString;
                                break;
                            case 'A':
                                state = NumberState.AlphabetString;
                                break;
                            // 'I' selects RomeString, which is parsed like a letter part: a width
                            // of at least 1, then + or - and a span.
                            case 'I':
                                state = NumberState.RomeString;
                                break;

                            // N, H, B and O select decimal, hex16, binary and octal numeric parts,
                            // which are parsed by CheckNumberString with all four operators
                            // allowed.
                            case 'N':
                                state = NumberState.DecimalValue;
                                break;
                            case 'H':
                                state = NumberState.Hex16Value;
                                break;
                            case 'B':
                                state = NumberState.BinaryValue;
                                break;
                            case 'O':
                                state = NumberState.OctalValue;
                                break;
                            // Both 'X' and 'Z' select the base-32 type. Nothing here selects
                            // Hex36Value.
                            case 'X':
                                state = NumberState.Hex32Value;
                                break;
                            case 'Z':
                                state = NumberState.Hex32Value;
                                break;
                            // Any other character, such as a digit, a sign or a space, stops the
                            // parse at the current index.
                            default:
                                state = NumberState.Error;
                                break;
                        }
                        break;
                    case NumberState.ConstString:
                        // A fixed part is 'C' followed by a width. It has no trend and no span.
                        current_rule = CheckConstString(str_rule, ref index);
                        // CheckConstString returns null on failure, so there is no partial rule to
                        // add.
                        if (current_rule == null)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    // Letter parts (A, L, U, I) go through CheckChangeString and numeric parts
                    // through CheckNumberString. Each case creates a fresh Rule with its type set
                    // before parsing, and adds it only when the part was read to the end.
                    case NumberState.AlphabetString:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.AlphabetString;
                        if (CheckChangeString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.LowerCaseString:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.LowerCaseString;
                        if (CheckChangeString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.UpperCaseString:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.UpperCaseString;
                        if (CheckChangeString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.RomeString:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.RomeString;
                        if (CheckChangeString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.BinaryValue:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.BinaryValue;
                        if (CheckNumberString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.OctalValue:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.OctalValue;
                        if (CheckNumberString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.DecimalValue:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.DecimalValue;
                        if (CheckNumberString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.Hex16Value:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.Hex16Value;
                        if (CheckNumberString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.Hex32Value:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.Hex32Value;
                        if (CheckNumberString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.Hex36Value:
                        current_rule = new Rule();
                        current_rule.Type = RuleType.Hex36Value;
                        if (CheckNumberString(str_rule, ref index, ref current_rule) == false)
                        {
                            state = NumberState.Error;
                        }
                        else
                        {
                            state = NumberState.ChildRuleEnd;
                            rules.Add(current_rule);
                        }
                        break;
                    case NumberState.ChildRuleEnd:
                        // After each part, any characters that remain must start another part. A
                        // string that ends cleanly finishes in End.
                        if (str_rule.Length - 1 >= index)
                        {
                            state = NumberState.ChildRuleStart;
                        }
                        else
                        {
                            state = NumberState.End;
                        }
                        break;
                }
            }
            // Success needs the End state. Every other exit leaves the state at Error, or at
            // ChildRuleStart when the trimmed string was empty.
            if (state == NumberState.End)
            {
                error_message = "";
                return true;
            }
            else
            {
                // A rule string made only of spaces fails here with an empty message, and the
                // RuleString setter then throws with that empty message.
                if (str_rule.Length == 0)
                {
                    error_message = "";
                }
                else
                {
                    // Both the position and the character are clamped, so an error at the very end
                    // still points at the last character.
                    error_message = String.Format(Resources.AutoText_RuleStringError, System.Math.Min(index + 1, str_rule.Length), str_rule[System.Math.Min(index, str_rule.Length - 1)]);
                }
                return false;
            }
        }

        /// <summary>
        /// 得到定义了与规则类型是常固字符规则类型的规则
        /// </summary>
        /// <param name="str_rule">规则字符串</param>
        /// <param name="index">规则字符串的处理点，要求index所指的字符为C，并在方法执行完后将index保存了C+数字符串规则之后的第一个索引</param>
        /// <returns>返回的有规则赋值的规则对象，如果在检查规则字符串的合法性时出现的错误，则返回NULL</returns>
        private static Rule CheckConstString(string str_rule, ref int index)
        {
            // Parses one fixed part, 'C' followed by a decimal width, and leaves index on the
            // first character after the digits. For "C12N3+1" starting at 0, it returns Digit 12
            // with index 3. On failure it returns null, with index left where reading stopped for
            // the caller's error position.
            Rule current_rule = new Rule();
            NumberChildState state = NumberChildState.Start;
            // The loop also stops when index runs past the end. This leaves the state short of
            // End, so the result is null.
            while (index <= str_rule.Length - 1 && state != NumberChildState.End && state != NumberChildState.Error)
            {
                switch (state)
                {
                    case NumberChildState.Start:
                        // CheckConstString reads the 'C' itself, unlike the other part parsers,
                        // which skip their type letter without looking at it.
                        if (str_rule[index] != 'C')
                        {
                            state = NumberChildState.Error;
                        }
                        else
                        {
                            current_rule.Type = RuleType.FixedString;
                            index++;
                            // A bare 'C' at the end of the string is an error.
                            if (index <= str_rule.Length - 1)
                            {
                                state = NumberChildState.Digit;
                            }
                            else
                            {
                                state = NumberChildState.Error;
                            }
                        }
                        break;
                    case NumberChildState.Digit:
                        if (str_rule[index] < '0' || str_rule[index] > '9')
                        {
                            state = NumberChildState.Error;
                        }
                        else
                        {
                            int len = index;
                            while (index <= str_rule.Length - 1 && str_rule[index] >= '0' && str_rule[index] <= '9')
                            {
                                index++;
                            }
                            state = NumberChildState.End;
                            // The width may be 0 here. int.Parse throws on a run of digits too
                            // long for an int.
                            current_rule.Digit = int.Parse(str_rule.Substring(len, index - len));
                        }
                        break;
                    default:
                        state = NumberChildState.Error;
                        break;
                }
            }
            if (state == NumberChildState.End)
            {
                return current_rule;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到定义了与规则类型不是常固字符规则类型的规则
        /// </summary>
        /// <param name="str_rule">规则字符串</param>
        /// <param name="index">规则字符串的处理点，在方法执行完后将index保存了原来规则+运算符+变化跨度之后的第一个索引</param>
        /// <param name="rule">根据规则字符串赋值过的规则对象，如果在检查规则字符串的合法性时出现的错误，那么这个传参会被赋值，以去掉规则类型指定分量</param>
        /// <returns>如果检查出来合法则返回true，如果出错则返回false</returns>
        private static bool CheckNumberString(string str_rule, ref int index, ref Rule rule)
        {
            // Parses one numeric part: the type letter, a width, one of + - * /, and a span,
            // leaving index after the span. For "H2-3" it sets Digit 2, Trend Subtract and Span 3.
            // The operator and span are required, so "N4" alone stops in the Trend state and
            // fails.
            NumberChildState state = NumberChildState.Start;
            while (index <= str_rule.Length - 1 && state != NumberChildState.End && state != NumberChildState.Error)
            {
                switch (state)
                {
                    case NumberChildState.Start:
                        // This skips the type letter. ChildRuleStart has already matched it
                        // without advancing index.
                        index++;
                        // A type letter with nothing after it is an error.
                        if (index <= str_rule.Length - 1)
                        {
                            state = NumberChildState.Digit;
                        }
                        else
                        {
                            state = NumberChildState.Error;
                        }
                        break;
                    // For numeric parts, a width of 0 is allowed and means variable width.
                    case NumberChildState.Digit:
                        if (str_rule[index] < '0' || str_rule[index] > '9')
                        {
                            state = NumberChildState.Error;
                        }
                        else
                        {
                            int len = index;
                            while (index <= str_rule.Length - 1 && str_rule[index] >= '0' && str_rule[index] <= '9')
                            {
                                index++;
                            }
                            state = NumberChildState.Trend;
                            // int.Parse throws on a run of digits too long to fit in an int, so an
                            // oversized width escapes as an exception instead of returning false.
                            rule.Digit = int.Parse(str_rule.Substring(len, index - len));
                        }
                        break;
                    case NumberChildState.Trend:
                        // Numeric parts accept +, -, * or /, followed by a span in digits. For
                        // example, "N4+1" gives four decimal digits that step up by one per
                        // record.
                        if (str_rule[index] == '+' || str_rule[index] == '-' || str_rule[index] == '*' || str_rule[index] == '/')
                        {
                            switch (str_rule[index])
                            {
                                case '+':
                                    rule.Trend = Trend.Add;
                                    break;
                                case '-':
                                    rule.Trend = Trend.Subtract;
                                    break;
                                case '*':
                                    rule.Trend = Trend.Multiply;
                                    break;
                                case '/':
                                    rule.Trend = Trend.Divide;
                                    break;
                            }
                            // An operator with nothing after it fails, because the span is
                            // required.
                            index++;
                            if (index >= str_rule.Length)
                            {
                                state = NumberChildState.Error;
                            }
                            else
                            {
                                state = NumberChildState.Span;
                            }
                        }
                        else
                        {
                            state = NumberChildState.Error;
                        }
                        break;
                    case NumberChildState.Span:
                        if (str_rule[index] < '0' || str_rule[index] > '9')
                        {
                            state = NumberChildState.Error;
                        }
                        else
                        {
                            int len = index;
                            while (index <= str_rule.Length - 1 && str_rule[index] >= '0' && str_rule[index] <= '9')
                            {
                                index++;
                            }
                            state = NumberChildState.End;
                            // Span may be 0 and is read without a sign, so the direction comes
                            // only from Trend.
                            rule.Span = int.Parse(str_rule.Substring(len, index - len));
                        }
                        break;
                    default:
                        state = NumberChildState.Error;
                        break;
                }
            }
            if (state == NumberChildState.End)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到定义了与规则类型与数值规则相关的其他规则类型的规则
        /// </summary>
        /// <param name="str_rule">规则字符串</param>
        /// <param name="index">规则字符串的处理点，在方法执行完后将index保存了原来规则+运算符+变化跨度之后的第一个索引</param>
        /// <param name="rule">根据规则字符串赋值过的规则对象，如果在检查规则字符串的合法性时出现的错误，那么这个传参会被赋值，以去掉规则类型指定分量</param>
        /// <returns>如果检查出来合法则返回true，如果出错则返回false</returns>
        private static bool CheckChangeString(string str_rule, ref int index, ref Rule rule)
        {
            // Parses a letter part the same way as CheckNumberString, but rejects a width of 0 and
            // the * and / operators. For "A3+2" it sets Digit 3, Trend Add and Span 2, while
            // "A0+1" and "A3*2" both fail.
            NumberChildState state = NumberChildState.Start;
            while (index <= str_rule.Length - 1 && state != NumberChildState.End && state != NumberChildState.Error)
            {
                switch (state)
                {
                    case NumberChildState.Start:
                        // The type that the caller set is kept.
                        index++;
                        if (index <= str_rule.Length - 1)
                        {
                            state = NumberChildState.Digit;
                        }
                        else
                        {
                            state = NumberChildState.Error;
                        }
                        break;
                    case NumberChildState.Digit:
                        if (str_rule[index] < '0' || str_rule[index] > '9')
                        {
                            state = NumberChildState.Error;
                        }
                        else
                        {
                            int len = index;
                            while (index <= str_rule.Length - 1 && str_rule[index] >= '0' && str_rule[index] <= '9')
                            {
                                index++;
                            }
                            state = NumberChildState.Trend;
                            rule.Digit = int.Parse(str_rule.Substring(len, index - len));
                            // Letter parts need a width of at least 1, and only + or - is accepted
                            // after it.
                            if (rule.Digit <= 0)
                            {
                                state = NumberChildState.Error;
                            }
                        }
                        break;
                    case NumberChildState.Trend:
                        if (str_rule[index] == '+' || str_rule[index] == '-')
                        {
                            switch (str_rule[index])
                            {
                                case '+':
                                    rule.Trend = Trend.Add;
                                    break;
                                case '-':
                                    rule.Trend = Trend.Subtract;
                                    break;
                            }
                            index++;
                            if (index >= str_rule.Length)
                            {
                                state = NumberChildState.Error;
                            }
                            else
                            {
                                state = NumberChildState.Span;
                            }
                        }
                        else
                        {
                            state = NumberChildState.Error;
                        }
                        break;
                    case NumberChildState.Span:
                        if (str_rule[index] < '0' || str_rule[index] > '9')
                        {
                            state = NumberChildState.Error;
                        }
                        else
                        {
                            int len = index;
                            while (index <= str_rule.Length - 1 && str_rule[index] >= '0' && str_rule[index] <= '9')
                            {
                                index++;
                            }
                            state = NumberChildState.End;
                            rule.Span = int.Parse(str_rule.Substring(len, index - len));
                        }
                        break;
                    default:
                        state = NumberChildState.Error;
                        break;
                }
            }
            if (state == NumberChildState.End)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 产生自动文本的方法
        /// </summary>
        /// <param name="index">被索引到的数据表中的索引</param>
        /// <returns>产生的自动文本</returns>
        public string BuldingAutoText(int index)
        {
            // Both collections are filled as side effects of CheckRuleString and CheckBaseString.
            // A rule that has no matching base segment returns a resource message instead of text.
            if (this.BaseStringCollection.Count <= 0 || this.RuleCollection.Count <= 0)
            {
                return Resources.AutoText_RulesNotDefined;
            }
            // Each segment is matched to its rule by position, which is why the counts must be
            // equal. RomeString adds a rule but no segment, so any RomeString rule makes the
            // counts differ.
            if (this.BaseStringCollection.Count != this.RuleCollection.Count)
            {
                return Resources.AutoText_RulesNotMatch;
            }

            // index is the record number passed in, and each rule steps its segment by Span *
            // index. At index 0, Add and Subtract therefore leave every value unchanged. The
            // results are appended in rule order with no separator.
            StringBuilder result = new StringBuilder();
            int counter = 0;
            // counter advances only when a segment is used. For Alphabet, LowerCase and UpperCase
            // rules with Digit 0, or with a Trend other than Add or Subtract, the segment is
            // skipped without moving counter.
            foreach (Rule rule in this.RuleCollection)
            {
                RuleType type = rule.Type;
                switch (type)
                {
                    // A fixed segment is copied unchanged for every record.
                    case RuleType.FixedString:
                        result.Append(this.BaseStringCollection[counter]);
                        counter++;
                        break;
                    // Alphabet parts step a letter odometer in which the last character changes
                    // fastest. The segment keeps its length.
                    case RuleType.AlphabetString:
                        if (rule.Digit >= 1)
                        {
                            char[] sz_buff = this.BaseStringCollection[counter].ToCharArray();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    {
                                        int z_counter = 0;
                                        // The last character is the least significant digit of a
                                        // 52-letter odometer that runs A-Z and then a-z. Lowercase
                                        // letters are first shifted down by 6 to close the gap
                                        // between 'Z' and 'a', so the 52 letters sit on
                                        // consecutive codes from 65. For example, with Span 1 and
                                        // index 3, "Az" becomes the codes 'A' and ('z' - 6 + 3).
                                        // The carry is then worked out and the letter is shifted
                                        // back up by 6.
                                        if (sz_buff[sz_buff.Length - 1] > 'Z')
                                        {
                                            // The char cast applies to the whole difference. A
                                            // Span * index below 6 therefore gives a negative
                                            // value, and char arithmetic wraps it around modulo
                                            // 65536.
                                            sz_buff[sz_buff.Length - 1] += (char)(rule.Span * index - 6);
                                        }
                                        else
                                        {
                                            sz_buff[sz_buff.Length - 1] += (char)(rule.Span * index);
                                        }
                                        // z_counter is the carry into the next position to the
                                        // left, counted in whole turns of 52. The carry is taken
                                        // before the wrap-around, so a position that passes the
                                        // last letter by N turns pushes N into its left neighbour.
                                        z_counter = (sz_buff[sz_buff.Length - 1] - 65) / 52;
                                        // Continuing that example, code 119 gives a carry of (119
                                        // - 65) / 52 = 1 and, being above 116, wraps to 119 - 52 =
                                        // 67, which is 'C'. The carry then turns 'A' into 'B', so
                                        // "Az" becomes "BC". A code still within 65 to 116 has a
                                        // carry of 0 and is not wrapped.
                                        if (sz_buff[sz_buff.Length - 1] > ('z' - 6))
                                        {
                                            sz_buff[sz_buff.Length - 1] -= (char)(z_counter * 52);
                                        }
                                        // After wrapping, codes 91 to 116 stand for the closed-up
                                        // lower-case letters and are moved back to 'a' to 'z'.
                                        // Codes 65 to 90 are already 'A' to 'Z'.
                                        if (sz_buff[sz_buff.Length - 1] > 'Z')
                                        {
                                            sz_buff[sz_buff.Length - 1] += (char)6;
                                        }
                                        // The carry moves leftward only while it is at least 1.
                                        // Once the leftmost character has been handled, any carry
                                        // that is left over is dropped, so the text keeps its
                                        // length and wraps around.
                                        for (int i = sz_buff.Length - 2; i >= 0 && z_counter >= 1; i--)
                                        {
                                            // Each neighbour takes the carry through the same
                                            // close-up, add, count and wrap steps as the last
                                            // character, with z_counter in place of Span * index.
                                            // For a lower-case neighbour, z_counter - 6 closes the
                                            // gap in the same addition.
                                            if (sz_buff[i] > 'Z')
                                            {
                                                sz_buff[i] += (char)(z_counter - 6);
                                            }
                                            else
                                            {
                                                sz_buff[i] += (char)z_counter;
                                            }
                                            z_counter = (sz_buff[i] - 65) / 52;
                                            if (sz_buff[i] > ('z' - 6))
                                            {
                                                sz_buff[i] -= (char)(z_counter * 52);
                                            }
                                            if (sz_buff[i] > 'Z')
                                            {
                                                sz_buff[i] += (char)6;
                                            }
                                        }
                                        result.Append(sz_buff);
                                        counter++;
                                    }
                                    break;
                                case Trend.Subtract:
                                    {
                                        int z_counter = 0;
                                        // Subtraction works on an int instead of a char, so the
                                        // value can go below 'A' (65) without wrapping. The borrow
                                        // is then counted in turns of 52, measured from the top of
                                        // the closed-up range ('z' - 6).
                                        int value = sz_buff[sz_buff.Length - 1];
                                        if (value > 'Z')
                                        {
                                            value -= (rule.Span * index + 6);
                                        }
                                        else
                                        {
                                            value -= (rule.Span * index);
                                        }
                                        // The borrow is (('z' - 6) - value) / 52. For a letter
                                        // that stays inside the range, this is 0. For example, 'A'
                                        // - 1 = 64 gives (116 - 64) / 52 = 1 borrow, and 64 + 52 =
                                        // 116, which is shifted up by 6 to become 'z'.
                                        z_counter = (((int)('z' - 6) - value)) / 52;
                                        // Only codes below 'A' are lifted. For example, 'B' minus
                                        // 3 gives 63, a borrow of (116 - 63) / 52 = 1, and then 63
                                        // + 52 = 115, which moves up by 6 to 121, 'y'.
                                        if (value < 65)
                                        {
                                            value += z_counter * 52;
                                        }
                                        if (value > 'Z')
                                        {
                                            value += 6;
                                        }
                                        // The last character is written back only after the borrow
                                        // has been worked out, so the loop below sees the original
                                        // neighbours.
                                        sz_buff[sz_buff.Length - 1] = (char)value;
                                        // The borrow moves leftward the same way a carry does, and
                                        // it stops once it reaches 0. A borrow out of the leftmost
                                        // character is dropped.
                                        for (int i = (sz_buff.Length - 2); i >= 0 && z_counter >= 1; i--)
                                        {
                                            // A neighbour takes the borrow through the same steps,
                                            // with z_counter in place of Span * index. For
                                            // example, "BA" minus 1 turns the last letter into
                                            // 'z', then 'B' drops to 'A' with no further borrow,
                                            // which gives "Az".
                                            value = sz_buff[i];
                                            if (value > 'Z')
                                            {
                                                value -= (z_counter + 6);
                                            }
                                            else
                                            {
                                                value -= z_counter;
                                            }
                                            z_counter = (((int)('z' - 6) - value)) / 52;
                                            if (value < 65)
                                            {
                                                value += z_counter * 52;
                                            }
                                            if (value > 'Z')
                                            {
                                                value += 6;
                                            }
                                            sz_buff[i] = (char)value;
                                        }
                                        result.Append(sz_buff);
                                        counter++;
                                    }
                                    break;

                            }
                        }
                        break;
                    case RuleType.DecimalValue:
                        {
                            int length;
                            // long.Parse takes the segment that CheckBaseString split off, and
                            // that segment holds only the digits 0-9. The step is Span * index
                            // worked out in int, so a large index can overflow before the value is
                            // widened to long.
                            long value = long.Parse(this.BaseStringCollection[counter]);
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    // For example, base "0042" with Span 1 and index 3 gives 42 +
                                    // 3 = 45, which Digit 4 pads to "0045".
                                    value += rule.Span * index;
                                    break;
                                case Trend.Subtract:
                                    value -= rule.Span * index;
                                    break;
                                case Trend.Multiply:
                                    // Multiply does not scale the value. It moves it to the power
                                    // of Span that is index steps above the floor log of the base.
                                    // For example, base "100" with Span 10 and index 2 gives
                                    // 10^(2+2) = 10000. The result is cast to int before it is
                                    // stored.
                                    value = (int)System.Math.Pow(rule.Span, (int)System.Math.Log(value, rule.Span) + index);
                                    break;
                                case Trend.Divide:
                                    // Divide goes the other way. Base "100" with Span 10 and index
                                    // 1 gives 10^(2-1) = 10. Once index passes the exponent, Pow
                                    // returns a fraction and the int cast makes it 0.
                                    value = (int)System.Math.Pow(rule.Span, (int)System.Math.Log(value, rule.Span) - index);
                                    break;
                            }
                            // ToString has no leading zeros, so zeros written in the base are
                            // restored only by the padding below.
                            string str_value = value.ToString();
                            length = str_value.Length;
                            // A Digit of 0 means "as many digits as needed", so the value is
                            // neither padded nor trimmed. A non-zero Digit left-pads with '0', or
                            // keeps only the rightmost Digit characters so that an overflow wraps
                            // around.
                            if (rule.Digit > length && rule.Digit != 0)
                            {
                                str_value = str_value.PadLeft(rule.Digit, '0');
                            }
                            else if (rule.Digit < length && rule.Digit != 0)
                            {
                                // Trimming keeps the low-order digits. For example, with Digit 3,
                                // the value 1005 prints as "005".
                                str_value = str_value.Substring(length - rule.Digit, rule.Digit);
                            }
                            result.Append(str_value);
                            counter++;
                        }
                        break;
                    case RuleType.BinaryValue:
                        {
                            // Every non-decimal part follows the same steps: build a digit table,
                            // load the upper-cased segment, add or subtract Span * index, then pad
                            // with '0' or keep the rightmost Digit characters, as in the decimal
                            // case.
                            Fennerel.Math.MultiAry multiary = new Fennerel.Math.MultiAry();
                            multiary.AddRule(0, '0');
                            multiary.AddRule(1, '1');
                            // The base segment is upper-cased because the digit table below maps
                            // only upper-case letters, while CheckBaseString also accepts
                            // lower-case input.
                            multiary.Value = this.BaseStringCollection[counter].ToUpper();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    multiary.Add(rule.Span * index);
                                    break;
                                case Trend.Subtract:
                                    multiary.Subtract(rule.Span * index);
                                    break;
                            }
                            // MultiAry does its arithmetic in the radix set by the AddRule calls.
                            // Multiply and Divide have no case here, so for these rule types they
                            // leave the base value unchanged.
                            string str_value = multiary.Value;
                            int length = str_value.Length;
                            // '0' is the zero symbol in every table here, so left-padding adds
                            // leading zero digits without changing the value.
                            if (rule.Digit > length && rule.Digit != 0)
                            {
                                str_value = str_value.PadLeft(rule.Digit, '0');
                            }
                            else if (rule.Digit < length && rule.Digit != 0)
                            {
                                str_value = str_value.Substring(length - rule.Digit, rule.Digit);
                            }
                            result.Append(str_value);
                            counter++;
                        }
                        break;
                    case RuleType.OctalValue:
                        {
                            // The eight symbols '0' to '7' make this table octal.
                            Fennerel.Math.MultiAry multiary = new Fennerel.Math.MultiAry();
                            multiary.AddRule(0, '0');
                            multiary.AddRule(1, '1');
                            multiary.AddRule(2, '2');
                            multiary.AddRule(3, '3');
                            multiary.AddRule(4, '4');
                            multiary.AddRule(5, '5');
                            multiary.AddRule(6, '6');
                            multiary.AddRule(7, '7');
                            multiary.Value = this.BaseStringCollection[counter].ToUpper();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    multiary.Add(rule.Span * index);
                                    break;
                                case Trend.Subtract:
                                    multiary.Subtract(rule.Span * index);
                                    break;
                            }
                            string str_value = multiary.Value;
                            int length = str_value.Length;
                            if (rule.Digit > length && rule.Digit != 0)
                            {
                                str_value = str_value.PadLeft(rule.Digit, '0');
                            }
                            else if (rule.Digit < length && rule.Digit != 0)
                            {
                                str_value = str_value.Substring(length - rule.Digit, rule.Digit);
                            }
                            result.Append(str_value);
                            counter++;
                        }
                        break;
                    case RuleType.Hex16Value:
                        {
                            // Sixteen symbols, 0-9 followed by A-F.
                            Fennerel.Math.MultiAry multiary = new Fennerel.Math.MultiAry();
                            multiary.AddRule(0, '0');
                            multiary.AddRule(1, '1');
                            multiary.AddRule(2, '2');
                            multiary.AddRule(3, '3');
                            multiary.AddRule(4, '4');
                            multiary.AddRule(5, '5');
                            multiary.AddRule(6, '6');
                            multiary.AddRule(7, '7');
                            multiary.AddRule(8, '8');
                            multiary.AddRule(9, '9');
                            multiary.AddRule(10, 'A');
                            multiary.AddRule(11, 'B');
                            multiary.AddRule(12, 'C');
                            multiary.AddRule(13, 'D');
                            multiary.AddRule(14, 'E');
                            multiary.AddRule(15, 'F');
                            // Lower-case hex such as "ff", which CheckBaseString accepts, is
                            // upper-cased here to match A-F in the table.
                            multiary.Value = this.BaseStringCollection[counter].ToUpper();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    multiary.Add(rule.Span * index);
                                    break;
                                case Trend.Subtract:
                                    multiary.Subtract(rule.Span * index);
                                    break;
                            }
                            string str_value = multiary.Value;
                            int length = str_value.Length;
                            if (rule.Digit > length && rule.Digit != 0)
                            {
                                str_value = str_value.PadLeft(rule.Digit, '0');
                            }
                            else if (rule.Digit < length && rule.Digit != 0)
                            {
                                str_value = str_value.Substring(length - rule.Digit, rule.Digit);
                            }
                            result.Append(str_value);
                            counter++;
                        }
                        break;
                    case RuleType.Hex32Value:
                        {
                            Fennerel.Math.MultiAry multiary = new Fennerel.Math.MultiAry();
                            multiary.AddRule(0, '0');
                            multiary.AddRule(1, '1');
                            multiary.AddRule(2, '2');
                            multiary.AddRule(3, '3');
                            multiary.AddRule(4, '4');
                            multiary.AddRule(5, '5');
                            multiary.AddRule(6, '6');
                            multiary.AddRule(7, '7');
                            multiary.AddRule(8, '8');
                            multiary.AddRule(9, '9');
                            multiary.AddRule(10, 'A');
                            multiary.AddRule(11, 'B');
                            multiary.AddRule(12, 'C');
                            multiary.AddRule(13, 'D');
                            multiary.AddRule(14, 'E');
                            multiary.AddRule(15, 'F');
                            multiary.AddRule(16, 'G');
                            multiary.AddRule(17, 'H');
                            // The base-32 table leaves out I, L, O and Q, so its 32 symbols are
                            // 0-9 plus 22 letters. The same letters are rejected by the Hex32Value
                            // check in CheckBaseString.
                            multiary.AddRule(18, 'J');
                            multiary.AddRule(19, 'K');
                            multiary.AddRule(20, 'M');
                            multiary.AddRule(21, 'N');
                            multiary.AddRule(22, 'P');
                            multiary.AddRule(23, 'R');
                            multiary.AddRule(24, 'S');
                            multiary.AddRule(25, 'T');
                            multiary.AddRule(26, 'U');
                            multiary.AddRule(27, 'V');
                            multiary.AddRule(28, 'W');
                            multiary.AddRule(29, 'X');
                            multiary.AddRule(30, 'Y');
                            multiary.AddRule(31, 'Z');
                            multiary.Value = this.BaseStringCollection[counter].ToUpper();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    multiary.Add(rule.Span * index);
                                    break;
                                case Trend.Subtract:
                                    multiary.Subtract(rule.Span * index);
                                    break;
                            }
                            string str_value = multiary.Value;
                            int length = str_value.Length;
                            if (rule.Digit > length && rule.Digit != 0)
                            {
                                str_value = str_value.PadLeft(rule.Digit, '0');
                            }
                            else if (rule.Digit < length && rule.Digit != 0)
                            {
                                str_value = str_value.Substring(length - rule.Digit, rule.Digit);
                            }
                            result.Append(str_value);
                            counter++;
                        }
                        break;
                    case RuleType.Hex36Value:
                        {
                            // Thirty-six symbols, 0-9 followed by every letter A-Z, so 'I' is 18
                            // here, while in the base-32 table 18 is 'J'.
                            Fennerel.Math.MultiAry multiary = new Fennerel.Math.MultiAry();
                            multiary.AddRule(0, '0');
                            multiary.AddRule(1, '1');
                            multiary.AddRule(2, '2');
                            multiary.AddRule(3, '3');
                            multiary.AddRule(4, '4');
                            multiary.AddRule(5, '5');
                            multiary.AddRule(6, '6');
                            multiary.AddRule(7, '7');
                            multiary.AddRule(8, '8');
                            multiary.AddRule(9, '9');
                            multiary.AddRule(10, 'A');
                            multiary.AddRule(11, 'B');
                            multiary.AddRule(12, 'C');
                            multiary.AddRule(13, 'D');
                            multiary.AddRule(14, 'E');
                            multiary.AddRule(15, 'F');
                            multiary.AddRule(16, 'G');
                            multiary.AddRule(17, 'H');
                            multiary.AddRule(18, 'I');
                            multiary.AddRule(19, 'J');
                            multiary.AddRule(20, 'K');
                            multiary.AddRule(21, 'L');
                            multiary.AddRule(22, 'M');
                            multiary.AddRule(23, 'N');
                            multiary.AddRule(24, 'O');
                            multiary.AddRule(25, 'P');
                            multiary.AddRule(26, 'Q');
                            multiary.AddRule(27, 'R');
                            multiary.AddRule(28, 'S');
                            multiary.AddRule(29, 'T');
                            multiary.AddRule(30, 'U');
                            multiary.AddRule(31, 'V');
                            multiary.AddRule(32, 'W');
                            multiary.AddRule(33, 'X');
                            multiary.AddRule(34, 'Y');
                            multiary.AddRule(35, 'Z');
                            multiary.Value = this.BaseStringCollection[counter].ToUpper();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    multiary.Add(rule.Span * index);
                                    break;
                                case Trend.Subtract:
                                    multiary.Subtract(rule.Span * index);
                                    break;
                            }
                            string str_value = multiary.Value;
                            int length = str_value.Length;
                            if (rule.Digit > length && rule.Digit != 0)
                            {
                                str_value = str_value.PadLeft(rule.Digit, '0');
                            }
                            else if (rule.Digit < length && rule.Digit != 0)
                            {
                                str_value = str_value.Substring(length - rule.Digit, rule.Digit);
                            }
                            result.Append(str_value);
                            counter++;
                        }
                        break;
                    // Lower-case parts step a 26-letter odometer over a-z, with the carry moving
                    // leftward.
                    case RuleType.LowerCaseString:
                        if (rule.Digit >= 1)
                        {
                            char[] sz_buff = this.BaseStringCollection[counter].ToCharArray();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    {
                                        int z_counter = 0;
                                        // The lower-case odometer uses 26 letters from 'a' (97).
                                        // The carry is how many whole turns of 26 the position
                                        // passed, measured from 'a'.
                                        sz_buff[sz_buff.Length - 1] += (char)(rule.Span * index);
                                        // For example, "az" with Span 1 and index 2 makes the last
                                        // code 124, a carry of (124 - 97) / 26 = 1, and a wrap to
                                        // 98, 'b'. The carry then turns 'a' into 'b', which gives
                                        // "bb".
                                        z_counter = (sz_buff[sz_buff.Length - 1] - 97) / 26;
                                        if (sz_buff[sz_buff.Length - 1] > 'z')
                                        {
                                            sz_buff[sz_buff.Length - 1] -= (char)(z_counter * 26);
                                        }
                                        // The loop stops once a position absorbs the carry. A
                                        // carry out of the first character is dropped, so "zz"
                                        // plus 1 becomes "aa".
                                        for (int i = sz_buff.Length - 2; i >= 0 && z_counter >= 1; i--)
                                        {
                                            sz_buff[i] += (char)z_counter;
                                            z_counter = (sz_buff[i] - 97) / 26;
                                            if (sz_buff[i] > 'z')
                                            {
                                                sz_buff[i] -= (char)(z_counter * 26);
                                            }
                                        }
                                        result.Append(sz_buff);
                                        counter++;
                                    }
                                    break;
                                case Trend.Subtract:
                                    {
                                        int z_counter = 0;
                                        int value = sz_buff[sz_buff.Length - 1];
                                        value -= (rule.Span * index);
                                        // The borrow is counted from 'z' downward, so a letter
                                        // that stays at or above 'a' borrows 0. For example, 'a' -
                                        // 1 = 96 gives ('z' - 96) / 26 = 1, and 96 + 26 = 122 =
                                        // 'z'.
                                        z_counter = ((int)'z' - value) / 26;
                                        if (value < 97)
                                        {
                                            value += z_counter * 26;
                                        }
                                        sz_buff[sz_buff.Length - 1] = (char)value;
                                        // A borrow left over after the first character is dropped,
                                        // so "aa" minus 1 becomes "zz".
                                        for (int i = (sz_buff.Length - 2); i >= 0 && z_counter >= 1; i--)
                                        {
                                            value = sz_buff[i];
                                            value -= z_counter;
                                            z_counter = (((int)'z' - value)) / 26;
                                            if (value < 97)
                                            {
                                                value += z_counter * 26;
                                            }
                                            sz_buff[i] = (char)value;
                                        }
                                        result.Append(sz_buff);
                                        counter++;
                                    }
                                    break;

                            }
                        }
                        break;
                    // Upper-case parts use the same odometer over A-Z, based at 65.
                    case RuleType.UpperCaseString:
                        if (rule.Digit >= 1)
                        {
                            char[] sz_buff = this.BaseStringCollection[counter].ToCharArray();
                            switch (rule.Trend)
                            {
                                case Trend.Add:
                                    {
                                        int z_counter = 0;
                                        // This works the same way as the lower-case case, but on
                                        // 'A' to 'Z' starting at 65.
                                        sz_buff[sz_buff.Length - 1] += (char)(rule.Span * index);
                                        // For example, "AZ" plus 1 makes the last code 91, a carry
                                        // of (91 - 65) / 26 = 1, and a wrap to 65, 'A'. The carry
                                        // then turns 'A' into 'B', which gives "BA".
                                        z_counter = (sz_buff[sz_buff.Length - 1] - 65) / 26;
                                        if (sz_buff[sz_buff.Length - 1] > 'Z')
                                        {
                                            sz_buff[sz_buff.Length - 1] -= (char)(z_counter * 26);
                                        }
                                        for (int i = sz_buff.Length - 2; i >= 0 && z_counter >= 1; i--)
                                        {
                                            sz_buff[i] += (char)z_counter;
                                            z_counter = (sz_buff[i] - 65) / 26;
                                            if (sz_buff[i] > 'Z')
                                            {
                                                sz_buff[i] -= (char)(z_counter * 26);
                                            }
                                        }
                                        result.Append(sz_buff);
                                        counter++;
                                    }
                                    break;
                                case Trend.Subtract:
                                    {
                                        int z_counter = 0;
                                        int value = sz_buff[sz_buff.Length - 1];
                                        value -= (rule.Span * index);
                                        // For example, "BA" minus 1 gives 64, a borrow of (90 -
                                        // 64) / 26 = 1, and then 64 + 26 = 90, 'Z'. 'B' then drops
                                        // to 'A' with no further borrow, which gives "AZ".
                                        z_counter = ((int)'Z' - value) / 26;
                                        if (value < 65)
                                        {
                                            value += z_counter * 26;
                                        }
                                        sz_buff[sz_buff.Length - 1] = (char)value;
                                        for (int i = (sz_buff.Length - 2); i >= 0 && z_counter >= 1; i--)
                                        {
                                            value = sz_buff[i];
                                            value -= z_counter;
                                            z_counter = (((int)'Z' - value)) / 26;
                                            if (value < 65)
                                            {
                                                value += z_counter * 26;
                                            }
                                            sz_buff[i] = (char)value;
                                        }
                                        result.Append(sz_buff);
                                        counter++;
                                    }
                                    break;

                            }
                        }
                        break;
                    // RomeString adds nothing to the output and does not move counter.
                    case RuleType.RomeString:
                        break;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 自动文本类型用的基本字符集合
        /// </summary>
        protected StringCollection BaseStringCollection
        {
            // Returns the live segment collection rather than a copy. Both property setters hand
            // this same object to CheckBaseString, so validation also refills it.
            get
            {
                return this._BaseStringCollection;
            }
        }

        /// <summary>
        /// 规则属性的集合
        /// </summary>
        protected Collection<Rule> RuleCollection
        {
            // Returns the live rule collection rather than a copy. CheckRuleString refills this
            // same object whenever the RuleString setter runs.
            get
            {
                return this._RuleCollection;
            }
        }

        /// <summary>
        /// 获取用来显示的文本
        /// </summary>
        protected override string DisplayText
        {
            // The generated text is rebuilt on every read, so a change of DataIndex shows up
            // without any cached state.
            get
            {
                // Generated text is shown only when no fill data applies, a fill container exists,
                // and both strings are set. The container's DataIndex becomes the record step.
                if (!FillDataValid && this.FillContainer != null && !string.IsNullOrEmpty(this.BaseString) && !string.IsNullOrEmpty(this.RuleString))
                    return this.ContentDomainTranslation(this.BuldingAutoText(this.FillContainer.DataIndex));
                // Otherwise the text comes from TextLine's DisplayText.
                return base.DisplayText;
            }
        }

        /// <summary>
        /// 获取或设置数据格式
        /// </summary>
        [
        Browsable(false)]
        public new string DataFormat
        {
            // DataFormat is redeclared with Browsable(false), which hides it from the property
            // grid. Both accessors pass straight through to the base property.
            get 
            {
                return base.DataFormat;
            }
            set 
            {
                base.DataFormat = value;
            }
        }

    }
}
