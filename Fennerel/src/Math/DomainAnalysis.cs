/*
 * Expands template text in which placeholders sit between angle brackets, and converts data-item
 * references written between '@' signs. ContentAnalysis walks the text with a small state machine
 * and hands each unescaped '<' to ChildDomainAnalysis. That helper collects the bracketed text,
 * recursing for nested brackets and calling ChildDataSourceAnalysis for '@' items, then passes the
 * finished placeholder to DomainTranslation, which resolves date and time fields, page numbers, an
 * if(...) choice or an arithmetic expression. Data items are resolved against
 * DataSourceContainer.MainContainer: DataSourceTranslation swaps an item for its current value,
 * while ContentDataSourceConvert rewrites item references between column keys and display names. A
 * backslash before a bracket, or before '@' in data items, escapes it, and ContentAnalysis drops
 * backslashes before brackets in a final pass. The methods keep no state between calls; the
 * recursive helpers share a read position passed by ref.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Fennerel.Data;
using Fennerel.Properties;


namespace Fennerel.Math
{
    /// <summary>
    /// 解析字符串中的域
    /// </summary>
    /// <remarks>
    /// 域只能存在于<>之内。
    /// 如果文本中存在反斜扛，则这个反斜扛和它正对的小于号或大于号中的一个应该被视作普通文本。其他的情况都应该被视作转义字符。
    ///		如：
    ///			abc\<abcd>defg 中，\和<都被视作普通文本，域实例为：<abcd>
    ///			abc<abcd\>defg 中，\和>都被视作普通文本，域实例为：<abcd\>defg>
    /// </remarks>
    public static class DomainAnalysis
    {
        #region 静态的方法成员们

        /// <summary>
        /// 检查一个字符串中是否存在域
        /// </summary>
        /// <param name="text">一个需要检查的字符串</param>
        /// <param name="index">要检查的字符的位置</param>
        /// <param name="length">要检查的字符的长度</param>
        /// <returns>文本中存在域则返回true，不存在域返回false</returns>
        public static bool ExistsDomain(string text, int index,int length)
        {
            // Null or empty text holds no domain.
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            // index must be at least 1 so that a '<' can lie before it; index 0 always gives
            // false.
            if (index <= 0)
            {
                return false;
            }

            // An index past the last character gives false; length is not range-checked, but a
            // span reaching past the end just leaves the forward scan empty.
            if (index > text.Length - 1)
            {
                return false;
            }

            // Scans backward from the character before index; any unescaped '<' there counts, even
            // one already closed by a '>' that also lies before index.
            for (int i = index-1; i >= 0; i--)
            {
                if (text[i] == '<')
                {
                    // A '<' counts only when it is the first character or its immediate
                    // predecessor is not a backslash; only that one character is looked at, so a
                    // doubled backslash before '<' still counts as escaping it.
                    if (i == 0 || (i >= 1 && (text[i - 1] != '\\')))
                    {
                        // For each qualifying '<', looks for a closer starting at index+length,
                        // just past the checked span. Example: "a<bc>d" with index 2 and length 2
                        // finds '<' at 1, starts the scan at 4 where '>' follows 'c', and returns
                        // true.
                        for (int j = index + length; j <= text.Length - 1; j++)
                        {
                            if (text[j] == '>')
                            {
                                // Same escape rule as for '<': a '>' preceded by a backslash is
                                // skipped and the scan goes on.
                                if (j == 0 || (j >= 1 && text[j-1] != '\\'))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no unescaped '<' before index pairs with an unescaped '>' after the
            // span.
            return false;
        }

        /// <summary>
        /// 检查一个字符串中是否存在域
        /// </summary>
        /// <param name="text">一个需要检查的字符串</param>
        /// <returns>文本中存在域则返回true，不存在域返回false</returns>
        public static bool ExistsDomain(string text)
        {
            // Null or empty text holds no domain.
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            // Becomes true at the first unescaped '<' and is never reset, so any later unescaped
            // '>' completes a domain.
            bool isinbrackets = false;
            // Previous character, used only to see a backslash right before a bracket; starting at
            // '\0' lets the first character be tested without a bounds check.
            char last = '\0';

            foreach (char c in text)
            {
                if (isinbrackets == true)
                {
                    // Example: "<ab>" returns true at the '>', while "a\<b>" returns false because
                    // its '<' is escaped and brackets mode never starts.
                    if (c == '>' && last != '\\')
                    {
                        return true;
                    }
                   
                }
                else if (c == '<' && last != '\\')
                {
                    // Only a '<' outside brackets is tested; once inside, further '<' characters
                    // are ignored.
                    isinbrackets = true;
                }

                // Updated for every character, escaped ones included.
                last = c;
            }

            return false;
        }

        /// <summary>
        /// 域解析
        /// </summary>
        /// <param name="domain">域字符串（带<>）</param>
        /// <param name="page">当前页码</param>
        /// <param name="totalpage">总页码</param>
        /// <returns>返回解析后的字符串。如果域错误，则保持原始的域。</returns>
        public static string ContentAnalysis(string domain,int page,int totalpage)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(domain))
            {
                return domain;
            }

            // Copy of the input read by this loop and by ChildDomainAnalysis through the shared
            // index; once reading is finished it is reused as the output buffer.
            StringBuilder sb = new StringBuilder(domain);
            // Runs Start, then Ready repeatedly until the index reaches the end; no other state is
            // entered here.
            DomainCheckState state = DomainCheckState.Start;
            StringBuilder result = new StringBuilder();
            // Read position into sb, advanced here and inside ChildDomainAnalysis through ref.
            int index = 0;

            while (state != DomainCheckState.End)
            {
                switch (state)
                {
                    case DomainCheckState.Start:
                        {
                            state = DomainCheckState.Ready;
                        } break;
                    case DomainCheckState.Ready:
                        {
                            // An escaped bracket ("\<" or "\>") is copied together with its
                            // backslash so it cannot open a domain; the backslash is removed in
                            // the final pass. A lone trailing backslash falls through and is
                            // copied as ordinary text.
                            if (sb[index] == '\\' && index+1 <= sb.Length-1)
                            {
                                if (sb[index+1] == '<' || sb[index+1] == '>')
                                {
                                    result.Append(sb[index]);
                                    index++;
                                    if (index <= sb.Length - 1)
                                    {
                                        result.Append(sb[index]);
                                        index++;
                                    }

                                    if (index >= sb.Length)
                                    {
                                        state = DomainCheckState.End;
                                    }

                                    // Skips the bracket test below for the pair just copied.
                                    continue;
                                }
                            }

                            if (sb[index] == '<')
                            {
                                // ChildDomainAnalysis consumes from this '<' through its matching
                                // '>' and returns the translated text, or the rest of the input
                                // when no '>' is found, leaving index at the length so the loop
                                // stops. Example: "Page <page>/<totalpage>" with page 3 and
                                // totalpage 10 gives "Page 3/10".
                                result.Append(ChildDomainAnalysis(sb, ref index, page, totalpage));
                                if (index >= sb.Length)
                                {
                                    state = DomainCheckState.End;
                                }
                            }
                            else
                            {
                                // Ordinary characters, including a '>' with no opening '<', are
                                // copied as they are.
                                result.Append(sb[index]);
                                index++;
                                if (index >= sb.Length)
                                {
                                    state = DomainCheckState.End;
                                }
                            }
                        }break;
                }
            }

            // All reading from sb is done, so it is emptied and refilled with the unescaped
            // result.
            sb.Length = 0;
            // Final pass: each backslash directly before '<' or '>' is dropped and the bracket
            // kept, while any other backslash, including one at the very end, stays. It also acts
            // on backslashes that came out of translated domains. Example: "a\<b" becomes "a<b",
            // while "a\xb" keeps its backslash.
            for (int i = 0; i <= result.Length - 1; i++)
            {
                if (result[i] == '\\')
                {
                    if (i + 1 < result.Length)
                    {
                        // A backslash followed by anything but a bracket is kept as text.
                        if ((i + 1 <= result.Length - 1 && (result[i + 1] != '<' && result[i + 1] != '>')))
                        {
                            sb.Append(result[i]);
                        }
                        else
                        {
                            if (i + 1 <= result.Length - 1)
                            {
                                if (result[i + 1] == '<' || result[i + 1] == '>')
                                {
                                    // Steps over the backslash and writes only the bracket it
                                    // escaped.
                                    i++;
                                    sb.Append(result[i]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A backslash as the last character has nothing to escape and is kept.
                        sb.Append(result[i]);
                    }
                }
                else
                {
                    sb.Append(result[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 内部域解析
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="index">指针</param>
        /// <param name="page">页码</param>
        /// <param name="totalpage">总页数</param>
        /// <returns>内容</returns>
        private static StringBuilder ChildDomainAnalysis(StringBuilder text, ref int index, int page, int totalpage)
        {
            // A null or empty builder is handed back as is; ContentAnalysis returns early on empty
            // input, so recursive calls always get a non-empty builder.
            if (text == null || (text != null && text.Length <= 0))
            {
                return text;
            }

            // On entry index points at the '<' that opens this domain. On return it points just
            // past the matching '>', or equals text.Length when the domain is not closed.
            DomainCheckState state = DomainCheckState.Start;
            StringBuilder result = new StringBuilder();
            // Accumulates the domain text including both brackets; nested domains and data items
            // enter it already translated.
            StringBuilder last = new StringBuilder();

            while (state != DomainCheckState.End)
            {
                switch (state)
                {
                    case DomainCheckState.Start:
                        {
                            state = DomainCheckState.DomainStart;
                        } break;
                    case DomainCheckState.DomainStart:
                        {
                            last.Length = 0;
                            // Stores the opening '<'; reaching the end right after it means the
                            // domain cannot close.
                            last.Append(text[index]);
                            state = DomainCheckState.Domain;
                            index++;
                            if (index >= text.Length)
                            {
                                state = DomainCheckState.Error;
                            }
                        } break;
                    case DomainCheckState.Domain:
                        {
                            // Escaped brackets inside a domain stay in the collected text with
                            // their backslash, so they neither close nor open a domain;
                            // ContentAnalysis removes the backslash afterwards.
                            if (text[index] == '\\' && index+1 <= text.Length-1)
                            {
                                if (text[index+1] == '<' || text[index+1] == '>')
                                {
                                    last.Append(text[index]);
                                    index++;
                                    if (index <= text.Length - 1)
                                    {
                                        last.Append(text[index]);
                                        index++;
                                    }

                                    if (index >= text.Length)
                                    {
                                        state = DomainCheckState.Error;
                                    }

                                    continue;
                                }
                            }

                            // The first unescaped '>' at this level closes the domain; index is
                            // not advanced here so that DomainEnd can copy the '>'.
                            if (text[index] == '>')
                            {
                                state = DomainCheckState.DomainEnd;
                            }
                            else if (text[index] == '<')
                            {
                                // A nested '<' is expanded first and its result becomes part of
                                // this domain's text, so inner values feed the outer expression.
                                // Example: with page 2, "<<page>+1>" is collected as "<2+1>"
                                // before translation.
                                last.Append(ChildDomainAnalysis(text, ref index, page, totalpage));
                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.Error;
                                }
                            }
                            else if (text[index] == '@')
                            {                                
                                // An '@' starts a data item. ChildDataSourceAnalysis reads up to
                                // the next unescaped '@', so a '>' between the two '@' signs does
                                // not close the domain; the item's value text is inserted here.
                                last.Append(ChildDataSourceAnalysis(text, ref index));
                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.Error;
                                }
                            }
                            else
                            {
                                // Reaching the end without a '>' switches to Error.
                                last.Append(text[index]);
                                index++;
                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.Error;
                                }
                            }
                        } break;
                    case DomainCheckState.DomainEnd:
                        {
                            last.Append(text[index]);

                            // The whole collected text, brackets included, is translated;
                            // DomainTranslation strips the brackets itself.
                            result.Append(DomainTranslation(last.ToString(), page, totalpage));
                            // Moves past the '>' so the caller resumes after the domain.
                            index++;
                            state = DomainCheckState.End;
                        } break;
                    case DomainCheckState.Error:
                        {
                            // Unclosed domain: the text gathered so far is returned untranslated
                            // (nested parts already translated), so "<abc" stays "<abc".
                            result.Append(last);
                            state = DomainCheckState.End;
                        } break;
                }
            }

            return result;
        }

        /// <summary>
        /// 内部域解析
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="index">指针</param>
        /// <returns>内容</returns>
        private static StringBuilder ChildDataSourceAnalysis(StringBuilder text, ref int index)
        {
            if (text == null || (text != null && text.Length <= 0))
            {
                return text;
            }

            // On entry index is at the opening '@'. The state layout matches ChildDomainAnalysis,
            // but the item ends at the next '@' instead of '>', and brackets have no meaning
            // inside it.
            DomainCheckState state = DomainCheckState.Start;
            StringBuilder result = new StringBuilder();
            StringBuilder last = new StringBuilder();

            while (state != DomainCheckState.End)
            {
                switch (state)
                {
                    case DomainCheckState.Start:
                        {
                            state = DomainCheckState.DomainStart;
                        } break;
                    case DomainCheckState.DomainStart:
                        {
                            last.Length = 0;
                            last.Append(text[index]);
                            state = DomainCheckState.Domain;
                            index++;
                            if (index >= text.Length)
                            {
                                state = DomainCheckState.Error;
                            }
                        } break;
                    case DomainCheckState.Domain:
                        {
                            // "\@" is copied with its backslash and does not end the item; the
                            // backslash stays in the text passed to DataSourceTranslation.
                            if (text[index] == '\\' && index + 1 <= text.Length - 1 && text[index + 1] == '@')
                            {
                                last.Append(text[index]);
                                index++;
                                if (index <= text.Length - 1)
                                {
                                    last.Append(text[index]);
                                    index++;
                                }

                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.Error;
                                }
                            }
                            else if (text[index] == '@')
                            {
                                // Closing '@' found; DomainEnd copies it and translates the item.
                                state = DomainCheckState.DomainEnd;
                            }
                            else
                            {
                                last.Append(text[index]);
                                index++;
                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.Error;
                                }
                            }
                        } break;
                    case DomainCheckState.DomainEnd:
                        {
                            last.Append(text[index]);

                            // The full "@table.column@" text is replaced by the item's current
                            // value, or kept when it cannot be resolved.
                            result.Append(DataSourceTranslation(last.ToString()));
                            // Moves past the closing '@'.
                            index++;
                            state = DomainCheckState.End;
                        } break;
                    case DomainCheckState.Error:
                        {
                            // No closing '@' before the end: the raw item text is returned with
                            // index at the length, which also sends the enclosing domain to Error.
                            result.Append(last);
                            state = DomainCheckState.End;
                        } break;
                }
            }

            return result;
        }

        /// <summary>
        /// 转换数据项
        /// </summary>
        /// <param name="domain">域字符串（带@）</param>
        /// <returns></returns>
        private static string DataSourceNameTranslation(string domain)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(domain))
            {
                return domain;
            }

            // Only a trimmed text of at least three characters that starts and ends with '@' is
            // converted; anything else comes back trimmed but otherwise unchanged.
            string result = domain.Trim();
            if (result.Length >= 3)
            {
                if (result[0] == '@' && result[result.Length - 1] == '@')
                {
                    result = result.Remove(0, 1);
                    result = result.Remove(result.Length - 1, 1);
                    string tablename = "";
                    string colname = "";
                    // Searches backward from the second-to-last character, so the split is at the
                    // last '.' that is not the final character, and table names may contain dots.
                    // Example: "@a.b.c@" gives table "a.b" and column "c".
                    for (int i = result.Length - 2; i >= 0; i--)
                    {
                        if (result[i] == '.')
                        {
                            tablename = result.Substring(0, i);
                            colname = result.Substring(i + 1, result.Length - i - 1);
                            break;
                        }
                    }

                    // Conversion needs a non-empty table and column, a data source registered
                    // under that table name, and an item keyed by the column name.
                    if (!string.IsNullOrEmpty(tablename)
                        && !string.IsNullOrEmpty(colname)
                        && DataSourceContainer.MainContainer.DataSources.ContainsKey(tablename)
                        && DataSourceContainer.MainContainer.DataSources[tablename].ItemsInfo.ContainsKey(colname))
                    {
                        // Swaps the column key for its display name, keeping the @table.…@ form
                        // that DataSourceCodeTranslation reads back.
                        result = "@" + tablename + "." + DataSourceContainer.MainContainer.DataSources[tablename].ItemsInfo[colname].DisplayName + "@";
                    }
                    else
                    {
                        // Unresolvable items come back exactly as passed in, including any
                        // surrounding whitespace.
                        result = domain;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 转换数据项
        /// </summary>
        /// <param name="domain">域字符串（带@）</param>
        /// <returns></returns>
        private static string DataSourceCodeTranslation(string domain)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(domain))
            {
                return domain;
            }
          
            // Same shape check and table/column split as DataSourceNameTranslation; here the
            // column part is read as a display name.
            string result = (domain.Trim());
            if (result.Length >= 3)
            {

                if (result[0] == '@' && result[result.Length - 1] == '@')
                {
                    result = result.Remove(0, 1);
                    result = result.Remove(result.Length - 1, 1);
                    string tablename = "";
                    string colname = "";
                    for (int i = result.Length - 2; i >= 0; i--)
                    {
                        if (result[i] == '.')
                        {
                            tablename = result.Substring(0, i);
                            colname = result.Substring(i + 1, result.Length - i - 1);
                            break;
                        }
                    }

                    // Defaults to the original untrimmed text, which is kept when no item matches.
                    result = domain;
                    if (!string.IsNullOrEmpty(tablename)
                        && !string.IsNullOrEmpty(colname)
                        && DataSourceContainer.MainContainer.DataSources.ContainsKey(tablename))
                    {
                        // Linear search of the table's items for one whose display name equals the
                        // column part, using string.Compare (case-sensitive, culture-aware). The
                        // first match wins and its Name replaces the display name.
                        foreach (DataSourceItemInfo i in DataSourceContainer.MainContainer.DataSources[tablename].ItemsInfo)
                        {
                            if (string.Compare(i.DisplayName, colname) == 0)
                            {
                                result = "@" + tablename + "." + i.Name + "@";
                                break;    
                            }
                          
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 转换数据项
        /// </summary>
        /// <param name="domain">域字符串（带@）</param>
        /// <returns></returns>
        private static string DataSourceTranslation(string domain)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(domain))
            {
                return domain;
            }
            
            // Same shape check and split at the last '.' as the other translations; text that is
            // not "@...@" or is shorter than three characters comes back trimmed.
            string result = (domain.Trim());
            if (result.Length >= 3)
            {
              
                if (result[0] == '@' && result[result.Length - 1] == '@')
                {
                    result = result.Remove(0, 1);
                    result = result.Remove(result.Length - 1, 1);
                    string tablename = "";
                    string colname = "";
                    for (int i = result.Length - 2; i >= 0; i--)
                    {
                        if (result[i] == '.')
                        {
                            tablename = result.Substring(0, i);
                            colname = result.Substring(i + 1, result.Length - i - 1);
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(tablename)
                        && !string.IsNullOrEmpty(colname)
                        && DataSourceContainer.MainContainer.DataSources.ContainsKey(tablename)
                        && DataSourceContainer.MainContainer.DataSources[tablename].ItemsInfo.ContainsKey(colname))
                    {
                        // Reads the column's current value from the named data source through its
                        // indexer.
                        object value = DataSourceContainer.MainContainer.DataSources[tablename][colname];
                        if (value != null)
                        {
                            // A non-null value is inserted via ToString; example: a value of 12
                            // turns "@t.c@" into "12".
                            result = value.ToString();
                        }
                        else
                        {
                            // A null value, like an unknown table or column, keeps the original
                            // item text.
                            result = domain;
                        }
                    }
                    else
                    {
                        result = domain;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 数据项转换
        /// </summary>
        /// <param name="text">需要转换的文本</param>
        /// <param name="isname">是否是数据源名称转换</param>
        /// <returns>转换之后的数据项</returns>
        public static string ContentDataSourceConvert(string text, bool isname)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // Walks the text like ContentAnalysis but only recognises '@'-delimited items; angle
            // brackets get no special treatment and no escape backslashes are removed.
            int index = 0;
            DomainCheckState state = DomainCheckState.Start;
            // Output is built by string concatenation; last holds the item being collected.
            string result = "";
            string last = "";

            while (state != DomainCheckState.End)
            {
                switch (state)
                {
                    case DomainCheckState.Start:
                        {
                            state = DomainCheckState.Ready;
                        } break;
                    case DomainCheckState.Ready:
                        {
                            // "\@" outside an item is copied with its backslash and does not open
                            // an item.
                            if (text[index] == '\\' && index + 1 <= text.Length - 1 && text[index + 1] == '@')
                            {
                                result += text[index].ToString();
                                index++;
                                if (index <= text.Length - 1)
                                {
                                    result += text[index].ToString();
                                    index++;
                                }

                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.End;                                  
                                }
                            }
                            else if (text[index] == '@')
                            {
                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.End;                                   
                                }
                                else
                                {
                                    // index stays on the '@' so that DomainStart copies it into
                                    // last.
                                    state = DomainCheckState.DomainStart;                                  
                                }
                            }
                            else
                            {
                                result += text[index].ToString();
                                index++;
                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.End;                                   
                                }
                            }

                        } break;
                    case DomainCheckState.DomainStart:
                        {
                            // Starts a new item with its opening '@'; an '@' as the last character
                            // goes to Error and is copied as is.
                            last = "";
                            last += text[index].ToString();
                            state = DomainCheckState.Domain;
                            index++;
                            if (index >= text.Length)
                            {
                                state = DomainCheckState.Error;                               
                            }
                        } break;
                    case DomainCheckState.Domain:
                        {
                            // "\@" inside an item is kept in the item text and does not close it.
                            if (text[index] == '\\' && index + 1 <= text.Length - 1 && text[index + 1] == '@')
                            {
                                last += text[index].ToString();
                                index++;
                                if (index <= text.Length - 1)
                                {
                                    last += text[index].ToString();
                                    index++;
                                }

                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.Error;
                                }                               
                            }
                            else if (text[index] == '@')
                            {
                                state = DomainCheckState.DomainEnd;                              
                            }
                            else
                            {
                                last += text[index].ToString();
                                index++;
                                if (index >= text.Length)
                                {
                                    state = DomainCheckState.Error;                                 
                                }
                            }
                        } break;
                    case DomainCheckState.DomainEnd:
                        {
                            last += text[index].ToString();
                            
                            if (isname)
                            {
                                result += DataSourceNameTranslation(last);
                            }
                            else
                            {
                                result += DataSourceCodeTranslation(last);
                            }

                            // Moves past the closing '@' and returns to Ready for any further text
                            // or items.
                            index++;
                            if (index >= text.Length)
                            {
                                state = DomainCheckState.End;
                                
                            }
                            else
                            {
                                state = DomainCheckState.Ready;                               
                            }
                        } break;
                    case DomainCheckState.Error:
                        {
                            // Unclosed item: the collected text is appended untranslated and
                            // processing stops, since the index is already at the end.
                            result += last;
                            state = DomainCheckState.End;                            
                        } break;
                }
            }

            return result;
        }
        #endregion

        #region 静态的内部方法

        /// <summary>
        /// 转换域
        /// </summary>
        /// <remarks>
        /// 优先检查时间域是否能匹配，如果匹配失败则检查该文本是否是数学域
        /// </remarks>
        /// <param name="domain">域字符串（带<>）</param>
        /// <param name="page">当前页码</param>
        /// <param name="totalpage">总页码</param>
        /// <returns>转换后的内容，如果都不匹配则还是返回原来的值。</returns>
        private static string DomainTranslation(string domain, int page, int totalpage)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(domain))
            {
                return domain;
            }

            // One leading '<' and one trailing '>' are removed and the rest is trimmed, so "< page
            // >" resolves like "<page>".
            string result = domain.Trim();
            if (result.Length >= 1 && result[0] == '<')
            {
                result = result.Remove(0, 1);
            }
            if (result.Length >= 1 && result[result.Length-1] == '>')
            {
                result = result.Remove(result.Length - 1, 1);
            }

            result = result.Trim();
            // Keeps the original casing; the switch below is case-insensitive except where "m" and
            // "mm" use case to tell minutes from months.
            string before = result;
            
            // When no case assigns a value, the trimmed inner text without brackets is returned,
            // so "<foo>" yields "foo" unless the expression check below accepts it.
            switch (result.ToLower())
            {               
                #region 时间被分离的域
                    // Date parts come from DateTime.Today and time parts from DateTime.Now, each
                    // read when its case runs.
                    case "yyyy":
                        {
                            result = DateTime.Today.Year.ToString();
                            result = result.PadLeft(4, '0');
                        } break;
                    case "yy":
                        {
                            result = DateTime.Today.Year.ToString();
                            // Keeps the last two digits of the year and pads them to two
                            // characters.
                            result = result.Substring(System.Math.Max(result.Length - 2, 0), System.Math.Min(result.Length, 2));
                            result = result.PadLeft(2, '0');
                        } break;

                    case "m":
                        {
                            // Lowercase "m" gives the minute unpadded; the other spelling, "M",
                            // gives the month unpadded.
                            switch (before)
                            {
                                case "m":
                                    {
                                        result = DateTime.Now.Minute.ToString();
                                    } break;
                                default:
                                    {
                                        result = DateTime.Today.Month.ToString();
                                    } break;
                            }
                        } break;
                    case "mm":
                        {
                            // "mm" is the two-digit minute and "MM" the two-digit month; mixed
                            // case such as "Mm" matches neither and comes back as its bare inner
                            // text.
                            switch (before)
                            {
                                case "mm":
                                    {
                                        result = DateTime.Now.Minute.ToString();
                                        result = result.PadLeft(2, '0');
                                    } break;
                                case "MM":
                                    {
                                        result = DateTime.Today.Month.ToString();
                                        result = result.PadLeft(2, '0');
                                    } break;
                            }
                        } break;

                    // Day of month, unpadded for "d" and two-digit for "dd": day 5 gives "5" and
                    // "05".
                    case "d":
                        {
                            result = DateTime.Today.Day.ToString();
                        } break;
                    case "dd":
                        {
                            result = DateTime.Today.Day.ToString();
                            result = result.PadLeft(2, '0');
                        } break;

                    // Hour from DateTime.Hour on a 0–23 scale; "hh" pads to two digits and "h"
                    // does not.
                    case "h":
                        {
                            result = DateTime.Now.Hour.ToString();
                        } break;
                    case "hh":
                        {
                            result = DateTime.Now.Hour.ToString();
                            result = result.PadLeft(2, '0');
                        } break;

                    // Seconds, padded to two digits only for "ss".
                    case "s":
                        {
                            result = DateTime.Now.Second.ToString();
                        } break;
                    case "ss":
                        {
                            result = DateTime.Now.Second.ToString();
                            result = result.PadLeft(2, '0');
                        } break;

                    // Weekday names come from the localized Resources strings, one per DayOfWeek
                    // value.
                    case "wk":
                        {
                            switch (DateTime.Now.DayOfWeek)
                            {
                                case DayOfWeek.Monday:
                                    {
                                        result = Resources.DataElement_Monday;
                                    }
                                    break;

                                case DayOfWeek.Tuesday:
                                    {
                                        result = Resources.DataElement_Tuesday;
                                    }
                                    break;

                                case DayOfWeek.Wednesday:
                                    {
                                        result = Resources.DataElement_Wednesday;
                                    }
                                    break;

                                case DayOfWeek.Thursday:
                                    {
                                        result = Resources.DataElement_Thursday;
                                    }
                                    break;

                                case DayOfWeek.Friday:
                                    {
                                        result = Resources.DataElement_Friday;
                                    }
                                    break;

                                case DayOfWeek.Saturday:
                                    {
                                        result = Resources.DataElement_Saturday;
                                    }
                                    break;

                                case DayOfWeek.Sunday:
                                    {
                                        result = Resources.DataElement_Sunday;
                                    }
                                    break;
                            }
                        } break;
                 #endregion
                    // page and totalpage are the numbers passed into ContentAnalysis, written
                    // without padding.
                    case "page":
                        {
                            result = page.ToString();
                        } break;
                    case "totalpage":
                        {
                            result = totalpage.ToString();
                        } break;
                    default:
                        {

                            // Any exception in the if-form or in the math evaluation is swallowed,
                            // and the result keeps the last value assigned, normally the bare
                            // inner text.
                            try
                            {
                                string exp = result;

                                //条件运算符
                                if (exp.Length >= 8 && exp.Substring(0, 2).ToLower() == "if" && exp.Contains("(") && exp.Substring(exp.Length - 1, 1) == ")")
                                {
                                    // Requires at least eight characters, a leading "if" in any
                                    // case, a '(' somewhere and a final ')'. The first three
                                    // characters are then taken as "if(" and the last one as ")":
                                    // "if(a=b,x,y)" leaves "a=b,x,y".
                                    exp = exp.Substring(3, exp.Length - 4);
                                    if (!string.IsNullOrEmpty(exp))
                                    {
                                        // Exactly three comma-separated parts are required: the
                                        // condition, the value when equal and the value otherwise.
                                        // A comma inside a value changes the count and leaves the
                                        // text unconverted.
                                        string[] exps = exp.Split(',');
                                        if (exps != null && exps.Length == 3)
                                        {
                                            // The condition must hold exactly one '='. A side
                                            // loses its quotes only when a quote is its very first
                                            // and last character, tested before trimming; the
                                            // sides are then compared trimmed and
                                            // case-insensitively.
                                            string[] compare = exps[0].Split('=');
                                            if (compare != null && compare.Length == 2 && compare[0]!=null && compare[1] !=null)
                                            {
                                                if (compare[0].Length >= 2)
                                                {
                                                    if (compare[0][0] == '\'' && compare[0][compare[0].Length - 1] == '\''
                                                        || compare[0][0] == '\"' && compare[0][compare[0].Length - 1] == '\"')
                                                    {
                                                        compare[0] = compare[0].Trim('\'', '\"');
                                                    }
                                                }

                                                if (compare[1].Length >= 2)
                                                {
                                                    if (compare[1][0] == '\'' && compare[1][compare[1].Length - 1] == '\''
                                                        || compare[1][0] == '\"' && compare[1][compare[1].Length - 1] == '\"')
                                                    {
                                                        compare[1] = compare[1].Trim('\'', '\"');
                                                    }
                                                }

                                                // Example: with page 1,
                                                // "<if(<page>=1,'first','next')>" first becomes
                                                // "if(1=1,'first','next')". The sides match, so the
                                                // result is "first" once its quotes are removed.
                                                if (string.Compare(compare[0].Trim(), compare[1].Trim(), true) == 0)
                                                {                                                  
                                                    result = exps[1];
                                                }
                                                else
                                                {
                                                    result = exps[2];
                                                }

                                                if (!string.IsNullOrEmpty(result))
                                                {
                                                    result = result.Trim();
                                                    // Once the outer quote pair matches, Trim removes
                                                    // every leading and trailing quote of either kind
                                                    // from the chosen value.
                                                    if (result.Length > 0 && (result[0] == '\'' && result[result.Length - 1] == '\''
                                                        || result[0] == '\"' && result[result.Length - 1] == '\"'))
                                                    {
                                                        result = result.Trim('\'', '\"');
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (MathExpresstion.CheckExp(result))
                                {
                                    // Text accepted by MathExpresstion.CheckExp is evaluated and
                                    // its value written with ToString; text it rejects stays as
                                    // the bare inner text.
                                    MathExpresstion me = new MathExpresstion(result);
                                    result = me.ExpValue().ToString();
                                }
                            }
                            catch { }
                        } break;
                
            }

            return result;
        }
        #endregion
    }
}
