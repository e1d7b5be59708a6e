/*
 * Generates SQL text by string concatenation and runs it through ADO.NET commands: bracket-quoted
 * identifiers, filtered and aggregate select statements, and a one-row write that picks update,
 * insert or replace. The static helpers split dotted names with GetDetachedSqlName and rebuild
 * them as bracketed names or underscore aliases. The select and filter generators use these names
 * to render each scheme item's operator and value. An instance keeps a connection, a command, a
 * key-indexed copy of its scheme collection and StringBuilders shared across calls:
 * BeginGenerateUpdateSQL clears them, GenerateUpdateChildSQL and the batch variants add one column
 * per call, EndGenerateUpdateSQL assembles the statements, and ExecuteInsert or ExecuteUpdate runs
 * one of them. The static batch executors run a split script inside one transaction and roll back
 * on any exception.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using Fennerel.DataLayers;
using Fennerel.Math;

namespace Fennerel.Data
{
    /// <summary>
    /// An instance builds one row's statements at a time in the builders below. Columns appended
    /// for one row stay until BeginGenerateUpdateSQL clears them, so each row handled on the same
    /// instance must be preceded by that call.
    /// </summary>
    public class SqlExecuteAdapter
    {
        /// <summary>
        /// Set by BeginTransaction and used by Commit and Rollback; it is attached to Command so
        /// every statement run in between joins the same transaction.
        /// </summary>
        private DbTransaction transaction;
        private string _SqlType;
        /// <summary>
        /// Comma-separated bracketed column list, for example "[Id],[Name]"; the batch methods
        /// search its text to skip columns already added.
        /// </summary>
        private StringBuilder into = new StringBuilder();
        /// <summary>
        /// Full insert statement assembled by EndGenerateUpdateSQL from into and values.
        /// </summary>
        private StringBuilder insert = new StringBuilder();
        /// <summary>
        /// Full "replace into" statement with the same column and value lists as insert;
        /// ExecuteInsert runs it only for key-based writes when SqlType is "Sqlite".
        /// </summary>
        private StringBuilder replace = new StringBuilder();
        /// <summary>
        /// Comma-separated literals in the same order as into, so the nth value belongs to the nth
        /// column.
        /// </summary>
        private StringBuilder values = new StringBuilder();
        /// <summary>
        /// Comma-separated "[col]=value" assignments, holding only columns whose scheme entry
        /// allows updates.
        /// </summary>
        private StringBuilder set = new StringBuilder();
        /// <summary>
        /// Update statement, built only when EndGenerateUpdateSQL gets a non-empty where clause,
        /// and empty otherwise.
        /// </summary>
        private StringBuilder update = new StringBuilder();
        /// <summary>
        /// Existence probe "select 1 as v from ... where ..."; its scalar result decides between
        /// update and insert.
        /// </summary>
        private StringBuilder select = new StringBuilder();

        /// <summary>
        /// States of the character scanner in GetDetachedSqlName. Ready decides how the next part
        /// starts, the Start*Name states collect characters, the End*Name states store the finished
        /// part, and End or Error stop the loop.
        /// </summary>
        enum SqlNameState
        {
            Start,
            Ready,
            StartStandardName,
            StartName,
            EndName,
            EndStandardName,
            End, Error
        }

        /// <summary>
        /// Splits a possibly bracketed, dot-separated identifier into its parts without the
        /// brackets. Example "dbo.[My Table]": "dbo" is read up to the dot, then "[" switches to
        /// bracket mode and "My Table" is read up to "]", giving ["dbo", "My Table"]. Dots inside
        /// brackets stay part of the name. A null, empty or all-blank input returns an empty
        /// collection.
        /// </summary>
        public static StringCollection GetDetachedSqlName(string name)
        {
            StringCollection items = new StringCollection();
            if (string.IsNullOrEmpty(name))
            {
                return items;
            }
            // Trimming keeps leading and trailing spaces out of the first and last unbracketed
            // parts; spaces inside a name are kept.
            name = name.Trim();
            SqlNameState  state = SqlNameState.Start;
            long i = 0;
            // Starts as null. Appending a char to null yields just that char, but a dot before any
            // character, as in ".a", stores a null first part, and two dots in a row store an
            // empty one. The name and alias builders skip such parts.
            string nameItem = null;
            do
            {
                switch (state)
                {
                    case SqlNameState.Start:
                        state = SqlNameState.Ready;
                        break;
                    // Ready is reached at the start and after each separator; reaching the end of
                    // the text here is the normal finish.
                    case SqlNameState.Ready:
                        if (i >= name.Length)
                        {
                            state = SqlNameState.End;
                        }
                        else if (name[(int)i] == '[')
                        {
                            state = SqlNameState.StartStandardName;
                            // The opening bracket is consumed so it never lands in the part text.
                            i++;
                        }
                        else
                        {
                            state = SqlNameState.StartName;
                        }
                        break;
                    // Unbracketed part: collects characters up to the next dot or the end. A "["
                    // in the middle is kept literally, so "ab[c]" is one part. The increment below
                    // also consumes the separating dot.
                    case SqlNameState.StartName:
                        if (i >= name.Length)
                        {
                            state = SqlNameState.EndName;
                        }
                        else if (name[(int)i] == '.')
                        {
                            state = SqlNameState.EndName;
                        }
                        else
                        {
                            nameItem += name[(int)i].ToString();
                        }
                        i++;
                        break;
                    // Stores the part and resets the collector to an empty string before looking
                    // for the next part.
                    case SqlNameState.EndName:
                        items.Add(nameItem);
                        nameItem = "";
                        state = SqlNameState.Ready;
                        break;
                    // Bracketed part: collects everything up to "]", including dots and spaces. If
                    // the text ends first, the loop stops with Error and the partial part is
                    // dropped, so "a.[b" yields only ["a"].
                    case SqlNameState.StartStandardName:
                        if (i >= name.Length)
                        {
                            state = SqlNameState.Error;
                        }
                        else if (name[(int)i] == ']')
                        {
                            state = SqlNameState.EndStandardName;
                        }
                        else
                        {
                            nameItem += name[(int)i].ToString();
                        }
                        i++;
                        break;
                    // The index already points past "]". Only the end of the text or a dot may
                    // follow; "[a]b" stores "a" and then stops with Error, so any later parts are
                    // lost.
                    case SqlNameState.EndStandardName:
                        items.Add(nameItem);
                        nameItem = "";
                        if (i >= name.Length)
                        {
                            state = SqlNameState.End;
                        }
                        else if (name[(int)i] == '.')
                        {
                            state = SqlNameState.Ready;
                            i++;
                        }
                        else
                        {
                            state = SqlNameState.Error;
                        }
                        break;
                    case SqlNameState.End:
                        break;
                    case SqlNameState.Error:
                        break;
                }
            } while (state != SqlNameState.End && state != SqlNameState.Error);
            return items;
        }

        /// <summary>
        /// Rewrites a name with every non-empty part in brackets, so "dbo.Orders" and
        /// "[dbo].Orders" both become "[dbo].[Orders]". Null or empty input is returned as is.
        /// </summary>
        public static string GetStandardSqlName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            StringCollection items = GetDetachedSqlName(name);
            // If there are no parts, as with an all-blank name, the original text is returned. A
            // name made only of dots yields an empty string, since all its parts are skipped.
            if (items != null && items.Count >= 1)
            {
                string standarName = "";
                foreach (string nameItem in items)
                {
                    if (!string.IsNullOrEmpty(nameItem))
                    {
                        if (!string.IsNullOrEmpty(standarName))
                        {
                            standarName += ".";
                        }
                        standarName += "[" + nameItem + "]";
                    }
                }
                return standarName;
            }
            return name;
        }

        /// <summary>
        /// Reports whether a column exists in a table by running a catalog query on the given
        /// command, which overwrites its CommandText. The connection must already be open, as
        /// nothing here opens it. It returns false without querying when command, table or column
        /// is null or empty. The type argument must be exactly "Sqlite" to take the sqlite_master
        /// branch; any other value uses the syscolumns query.
        /// </summary>
        public static bool ExistsTableColumn(DbCommand command, string type, string table, string column)
        {
            if (command == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(table))
            {
                return false;
            }
            if (string.IsNullOrEmpty(column))
            {
                return false;
            }
            // Single quotes are doubled so names like "Item's" stay inside the quoted literals
            // below.
            string safeTable = table.Replace("'", "''");
            string safeColumn = column.Replace("'", "''");
            // sqlite tbl_name, type, sql
            if (type == "Sqlite")
            {
                // Searches the stored create statement text. AND binds tighter than OR, so the
                // match is either "[col] " anywhere, or "col " anywhere provided no bracketed span
                // contains "col " followed later by "] ".
                command.CommandText = "select 1 from sqlite_master where tbl_name='" + safeTable + "' and type='table' and (sql like '%[" + safeColumn + "] %'  or sql like '%" + safeColumn + " %' and sql not like '%[%" + safeColumn + " %] %')";
            }
            else
            {
                command.CommandText = "select 1 from syscolumns where id=object_id('" + safeTable + "') and name='" + safeColumn + "'";
            }
            // A null scalar, returned when no row matches, becomes 0 and yields false; only a
            // result equal to 1 counts as found.
            if (Convert.ToInt64(command.ExecuteScalar() ?? 0L) == 1L)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Joins the non-empty parts with underscores and no brackets, so "[dbo].[Orders]" gives
        /// "dbo_Orders". The filter and batch code use this to turn a scheme Key into a result
        /// column name.
        /// </summary>
        public static string GetStandardSqlAlias(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            StringCollection items = GetDetachedSqlName(name);
            if (items != null && items.Count >= 1)
            {
                string standarName = "";
                foreach (string nameItem in items)
                {
                    if (!string.IsNullOrEmpty(nameItem))
                    {
                        if (!string.IsNullOrEmpty(standarName))
                        {
                            standarName += "_";
                        }
                        standarName += nameItem;
                    }
                }
                return standarName;
            }
            return name;
        }

        /// <summary>
        /// Compares two identifiers part by part, ignoring case and brackets, so "[dbo].[Orders]"
        /// equals "DBO.orders".
        /// </summary>
        public static bool SqlNameEquals(string table1, string table2)
        {
            if (!string.IsNullOrEmpty(table1) && !string.IsNullOrEmpty(table2))
            {
                StringCollection items1 = GetDetachedSqlName(table1);
                StringCollection items2 = GetDetachedSqlName(table2);
                // Both sides must split into the same number of parts. "Orders" against
                // "dbo.Orders" has 1 and 2 parts and falls through to the whole-text comparison,
                // which returns false.
                if (items1 != null && items1.Count >= 1
                    && items2.Count >= 1
                    && items1.Count == items2.Count)
                {
                    for (int i = 0; i <= items1.Count - 1; i++)
                    {
                        if (string.Compare(items1[i], items2[i], true) != 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            // Reached for null or empty input and for differing part counts. It is a plain
            // case-insensitive comparison, so two nulls compare equal.
            return string.Compare(table1, table2, true) == 0;
        }

        /// <summary>
        /// Clears every builder. Call it before the columns of each row, since
        /// GenerateUpdateChildSQL only appends and the batch methods skip columns already present
        /// in into.
        /// </summary>
        public void BeginGenerateUpdateSQL()
        {
            select.Length = 0;
            insert.Length = 0;
            set.Length = 0;
            update.Length = 0;
            into.Length = 0;
            replace.Length = 0;
            values.Length = 0;
        }

        /// <summary>
        /// Assembles the statements from the column, value and assignment lists. Example: into
        /// "[Id],[Name]", values "1,'Pen'", set "[Name]='Pen'", where "[Id]=1" and table "Users"
        /// give "select 1 as v from [Users] where [Id]=1", "update [Users] set [Name]='Pen' where
        /// [Id]=1" and "insert into [Users]([Id],[Name]) values (1,'Pen')". The where text is
        /// inserted verbatim.
        /// </summary>
        public void EndGenerateUpdateSQL(string where, string table)
        {
            table = GetStandardSqlName(table);
            //查询
            select.Length = 0;
            // Without a where clause, select and update stay empty, which makes ExecuteInsert skip
            // the probe and insert unless it takes the replace path.
            if (!string.IsNullOrEmpty(where))
            {
                select.Append("select 1 as v from ").Append(table).Append(" where ").Append(where);
            }
            //更新
            update.Length = 0;
            if (!string.IsNullOrEmpty(where))
            {
                update.Append("update ").Append(table).Append(" set ").Append(set).Append(" where ").Append(where);
            }

            // Replace and insert are built whatever the where clause is.
            replace.Length = 0;
            replace.Append("replace into ").Append(table).Append("(").Append(into).Append(")").Append(" values (").Append(values).Append(")");

            insert.Length = 0;
            insert.Append("insert into ").Append(table).Append("(").Append(into).Append(")").Append(" values (").Append(values).Append(")");
        }


        /// <summary>
        /// Adds one column to the insert and replace lists and, when the scheme allows it, to the
        /// update assignments. SchemesInfo must have been assigned first, because
        /// dictionarySchemesInfo is only created by that setter. Example: name "Qty" with value 5
        /// and an updatable scheme entry appends "[Qty]" to into, "5" to values and "[Qty]=5" to
        /// set. The table argument only matters for the "table.name" key lookup.
        /// </summary>
        public void GenerateUpdateChildSQL(string table, string name, object value)
        {
            if (into.Length >= 1)
            {
                into.Append(",");
            }
            into.Append("[" + name + "]");
            // AND binds tighter than OR. The value is quoted when the scheme entry for name is
            // typed string, or when there is no such entry and the value is a string, or whenever
            // the value is a DateTime.
            if (dictionarySchemesInfo.ContainsKey(name) && dictionarySchemesInfo[name].DataType.Equals(typeof(string))
                || !dictionarySchemesInfo.ContainsKey(name) && value is string || value is DateTime)
            {
                if (value != null)
                {
                    // A DateTime uses the sortable "s" pattern yyyy-MM-ddTHH:mm:ss, and other
                    // values use ToString. Quotes are then doubled, so "it's" is written as
                    // 'it''s'.
                    value = (value is DateTime ? ((DateTime)value).ToString("s") : value.ToString()).Replace("'", "''");
                }
                if (values.Length >= 1)
                {
                    values.Append(",");
                }
                // A null value stays null here and concatenates as nothing, so it is written as
                // the empty literal ''.
                values.Append("'" + value + "'");
                // The assignment is added only if an entry keyed by the bare name or by
                // "table.name" exists with IsNotUpdate false. A column with no entry goes into
                // insert and replace but is never updated.
                if ((dictionarySchemesInfo.ContainsKey(name) && !dictionarySchemesInfo[name].IsNotUpdate)
                    || (dictionarySchemesInfo.ContainsKey(table + "." + name) && !dictionarySchemesInfo[table + "." + name].IsNotUpdate))
                {
                    if (set.Length >= 1)
                    {
                        set.Append(",");
                    }
                    set.Append("[" + name + "]" + "='" + value + "'");
                }
            }
            else
            {
                // Unquoted branch: the value's text goes in as is, so it must already be valid
                // SQL, such as a number.
                if (values.Length >= 1)
                {
                    values.Append(",");
                }
                // Null or an empty text becomes 0, so a missing number is written as zero rather
                // than left blank.
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    values.Append(value);
                }
                else
                {
                    values.Append("0");
                }
                if ((dictionarySchemesInfo.ContainsKey(name) && !dictionarySchemesInfo[name].IsNotUpdate)
                    || (dictionarySchemesInfo.ContainsKey(table + "." + name) && !dictionarySchemesInfo[table + "." + name].IsNotUpdate))
                {
                    if (set.Length >= 1)
                    {
                        set.Append(",");
                    }
                    if (value != null && !string.IsNullOrEmpty(value.ToString()))
                    {
                        set.Append("[" + name + "]" + "=" + value);
                    }
                    else
                    {
                        set.Append("[" + name + "]" + "=0");
                    }
                }
            }
        }

        /// <summary>
        /// Works like the three-argument overload, except that a non-empty exp replaces the value
        /// on the right of the update assignment. Insert and replace still get the plain value.
        /// Example: name "Qty", value 5 and exp "[Qty]+5" give values "5" but set "[Qty]=[Qty]+5".
        /// </summary>
        public void GenerateUpdateChildSQL(string table, string name, object value, string exp)
        {
            if (into.Length >= 1)
            {
                into.Append(",");
            }
            into.Append("[" + name + "]");
            if (dictionarySchemesInfo.ContainsKey(name) && dictionarySchemesInfo[name].DataType.Equals(typeof(string))
                || !dictionarySchemesInfo.ContainsKey(name) && value is string || value is DateTime)
            {
                if (value != null)
                {
                    value = (value is DateTime ? ((DateTime)value).ToString("s") : value.ToString()).Replace("'", "''");
                }
                if (values.Length >= 1)
                {
                    values.Append(",");
                }
                values.Append("'" + value + "'");
                if ((dictionarySchemesInfo.ContainsKey(name) && !dictionarySchemesInfo[name].IsNotUpdate)
                    || (dictionarySchemesInfo.ContainsKey(table + "." + name) && !dictionarySchemesInfo[table + "." + name].IsNotUpdate))
                {
                    if (set.Length >= 1)
                    {
                        set.Append(",");
                    }
                    // exp is taken verbatim, without quoting or quote doubling.
                    if (!string.IsNullOrEmpty(exp))
                    {
                        set.Append("[" + name + "]" + "=" + exp);
                    }
                    else
                    {
                        set.Append("[" + name + "]" + "='" + value + "'");
                    }
                }
            }
            else
            {
                if (values.Length >= 1)
                {
                    values.Append(",");
                }
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    values.Append(value);
                }
                else
                {
                    values.Append("0");
                }
                if ((dictionarySchemesInfo.ContainsKey(name) && !dictionarySchemesInfo[name].IsNotUpdate)
                    || (dictionarySchemesInfo.ContainsKey(table + "." + name) && !dictionarySchemesInfo[table + "." + name].IsNotUpdate))
                {
                    if (set.Length >= 1)
                    {
                        set.Append(",");
                    }
                    if (!string.IsNullOrEmpty(exp))
                    {
                        set.Append("[" + name + "]" + "=" + exp);
                    }
                    else if (value != null && !string.IsNullOrEmpty(value.ToString()))
                    {
                        set.Append("[" + name + "]" + "=" + value);
                    }
                    else
                    {
                        set.Append("[" + name + "]" + "=0");
                    }
                }
            }
        }

        /// <summary>
        /// Builds an aggregate query from scheme items. Each item adds one select column wrapped in
        /// its aggregate function, GroupBy items also go into the group by list, item filters are
        /// appended to outfilter, and joins supply the from and left join clauses. Example: a
        /// GroupBy on Region and a Sum on Amount in table T, with keys "T.Region" and "T.Amount"
        /// and table "T", give "select [T].[Region] as [T_Region],sum([T].[Amount]) as [T_Amount]
        /// from [T] group by [T].[Region]". Null items return an empty string.
        /// </summary>
        public static string GenerateStatisticsSelectSQL(DataLayerCollection<DataSourceScheme> items, DataLayerCollection<DataSourceJoinInfo> joins, string table, string outfilter)
        {
            if (items == null)
            {
                return "";
            }
            string _fileds = "";
            string _groupbies = "";
            string _from = "";
            string _join = "";
            string _outfilter = outfilter;

            foreach (DataSourceScheme item in items)
            {
                string field;
                string alias;
                // Without a table name, the bracketed name is both field and alias. With one, the
                // field is qualified and the alias comes from the Key with dots turned into
                // underscores, so Key "T.Amount" gives "[T_Amount]".
                if (string.IsNullOrEmpty(item.TableName))
                {
                    field = GetStandardSqlName(item.Name);
                    alias = field;
                }
                else
                {
                    field = GetStandardSqlName(item.TableName) + "." + GetStandardSqlName(item.Name);
                    alias = GetStandardSqlName(GetStandardSqlAlias(item.Key));
                }
                // Duplicates are skipped by a substring test on the select list built so far. A
                // field therefore also counts as present when its text appears inside an earlier
                // expression or a longer qualified name. A skipped item adds no filter either.
                if (!_fileds.Contains(field))
                {
                    // When Expression is set, it replaces the field inside the aggregate; the
                    // alias is used either way. An aggregate type with no case here adds no
                    // column, but the item's filter below is still applied.
                    switch (item.AggregateType)
                    {
                        case AggregateType.Avg:
                            if (!string.IsNullOrEmpty(_fileds))
                            {
                                _fileds += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _fileds += "avg(" + item.Expression + ") as " + alias;
                            }
                            else
                            {
                                _fileds += "avg(" + field + ") as " + alias;
                            }
                            break;
                        case AggregateType.Count:
                            if (!string.IsNullOrEmpty(_fileds))
                            {
                                _fileds += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _fileds += "count(" + item.Expression + ") as " + alias;
                            }
                            else
                            {
                                _fileds += "count(" + field + ") as " + alias;
                            }
                            break;
                        case AggregateType.Max:
                            if (!string.IsNullOrEmpty(_fileds))
                            {
                                _fileds += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _fileds += "max(" + item.Expression + ") as " + alias;
                            }
                            else
                            {
                                _fileds += "max(" + field + ") as " + alias;
                            }
                            break;
                        case AggregateType.Min:
                            if (!string.IsNullOrEmpty(_fileds))
                            {
                                _fileds += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _fileds += "min(" + item.Expression + ") as " + alias;
                            }
                            else
                            {
                                _fileds += "min(" + field + ") as " + alias;
                            }
                            break;
                        case AggregateType.Sum:
                            if (!string.IsNullOrEmpty(_fileds))
                            {
                                _fileds += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _fileds += "sum(" + item.Expression + ") as " + alias;
                            }
                            else
                            {
                                _fileds += "sum(" + field + ") as " + alias;
                            }
                            break;

                        case AggregateType.GroupConcat:
                            if (!string.IsNullOrEmpty(_fileds))
                            {
                                _fileds += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _fileds += "group_concat(" + item.Expression + ") as " + alias;
                            }
                            else
                            {
                                _fileds += "group_concat(" + field + ") as " + alias;
                            }
                            break;

                        // Adds the column to the select list and also to the group by list, using
                        // the same expression or field but without the alias.
                        case AggregateType.GroupBy:
                            if (!string.IsNullOrEmpty(_fileds))
                            {
                                _fileds += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _fileds += item.Expression + " as " + alias;
                            }
                            else
                            {
                                _fileds += field + " as " + alias;
                            }
                            if (!string.IsNullOrEmpty(_groupbies))
                            {
                                _groupbies += ",";
                            }
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                _groupbies += item.Expression;
                            }
                            else
                            {
                                _groupbies += field;
                            }
                            break;
                    }

                    // The item's generated comparison and its FilterExpression are joined with
                    // and. The result is then joined to the running filter with the item's own
                    // JionSign, placed in front of it. No parentheses are added, so SQL's
                    // and-before-or precedence decides the grouping.
                    string _filter = GenerateChildWhereSQL(item);
                    if (!string.IsNullOrEmpty(item.FilterExpression))
                    {
                        if (!string.IsNullOrEmpty(_filter))
                        {
                            _filter += " and ";
                        }
                        _filter += item.FilterExpression;
                    }
                    if (!string.IsNullOrEmpty(_filter))
                    {
                        if (!string.IsNullOrEmpty(_outfilter))
                        {
                            switch (item.JionSign)
                            {
                                case DataJionSign.Or:
                                    _outfilter += " or ";
                                    break;
                                default:
                                    _outfilter += " and ";
                                    break;
                            }
                        }
                        _outfilter += _filter;

                    }
                }
            }
            // Join entries without a table name are ignored.
            if (joins != null)
            {
                foreach (DataSourceJoinInfo item in joins)
                {
                    if (!string.IsNullOrEmpty(item.TableName))
                    {
                        string tableAlias = GetStandardSqlName(item.TableName);
                        // The first primary-table entry becomes the from clause; any later primary
                        // entry, and every other entry, becomes a left join on its
                        // OuterJoinCondition.
                        if (item.IsPrimaryTable && string.IsNullOrEmpty(_from))
                        {
                            _from = tableAlias;
                        }
                        else
                        {
                            // A left join whose text is already present is not added twice.
                            if (!_join.Contains("left join " + tableAlias + " on " + item.OuterJoinCondition))
                            {
                                _join += " left join " + tableAlias + " on " + item.OuterJoinCondition;
                            }
                        }
                    }
                }
            }
            string _select = "";
            // With no select columns the result is empty, even if filters or joins exist.
            if (string.IsNullOrEmpty(_fileds))
            {
                return _select;
            }
            _select = "select " + _fileds;
            // A from clause taken from the joins wins over the table argument; with neither, the
            // statement has no from clause.
            if (!string.IsNullOrEmpty(_from))
            {
                _select += " from " + _from;
            }
            else if (!string.IsNullOrEmpty(table))
            {
                _select += " from " + GetStandardSqlName(table);
            }
            if (!string.IsNullOrEmpty(_join))
            {
                _select += " " + _join;
            }
            if (!string.IsNullOrEmpty(_outfilter))
            {
                _select += " where " + _outfilter;
            }
            if (!string.IsNullOrEmpty(_groupbies))
            {
                _select += " group by " + _groupbies;
            }
            return _select;
        }

        /// <summary>
        /// Builds a plain select of the visible scheme fields from the table, with the where clause
        /// from GenerateWhereSQL. Example: visible names "Id", "Name", "Id" and table "Users" give
        /// "select [Id],[Name] from [Users]" plus any where clause. An empty table name or a null
        /// or empty collection returns an empty string.
        /// </summary>
        public static string GenerateSelectSQL(DataLayerCollection<DataSourceScheme> info, string table)
        {
            string s = "";
            if (string.IsNullOrEmpty(table))
            {
                return s;
            }
            if (info == null || (info != null && info.Count <= 0))
            {
                return s;
            }
            string fields = "";
            foreach (DataSourceScheme item in info)
            {
                // Wrapping both the list and the candidate in commas makes the duplicate test
                // match whole entries only, so "[Id]" is not taken as present just because
                // "[T].[Id]" is. Hidden items are left out of the list, but their filters still
                // apply in the where clause.
                if (!("," + fields + ",").Contains("," + GetStandardSqlName(item.Name) + ",") && item != null && item.Visible)
                {
                    if (!string.IsNullOrEmpty(fields))
                    {
                        fields += ",";
                    }
                    fields += GetStandardSqlName(item.Name);
                }
            }
            s += "select " + fields + " from " + GetStandardSqlName(table);
            string where = GenerateWhereSQL(info);
            if (string.IsNullOrEmpty(where))
            {
                return s;
            }
            s += " where " + where;
            return s;
        }

        /// <summary>
        /// Joins the comparison and FilterExpression of every item that has one; info must not be
        /// null. The connector before an item comes from that item's JionSign, so the first item's
        /// sign is never used. Example: A (And) "[a] = 1", B (Or) "[b] = 2", C (And) "[c] = 3" give
        /// " [a] = 1 or  [b] = 2 and  [c] = 3", which SQL evaluates as a = 1 or (b = 2 and c = 3).
        /// </summary>
        public static string GenerateWhereSQL(DataLayerCollection<DataSourceScheme> info)
        {
            string s = "";
            foreach (DataSourceScheme item in info)
            {
                string _filter = GenerateChildWhereSQL(item);
                if (!string.IsNullOrEmpty(item.FilterExpression))
                {
                    if (!string.IsNullOrEmpty(_filter))
                    {
                        _filter += " and ";
                    }
                    _filter += item.FilterExpression;
                }
                if (!string.IsNullOrEmpty(_filter))
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        switch (item.JionSign)
                        {
                            case DataJionSign.Or:
                                s += " or ";
                                break;
                            default:
                                s += " and ";
                                break;
                        }
                    }
                    s += _filter;

                }
            }
            return s;
        }

        /// <summary>
        /// Follows the same joining rule as GenerateWhereSQL for DataSourceItemInfo items, with
        /// each comparison produced by GenerateChildFilterSQL against the given data. Items with an
        /// empty FilterValue are skipped and do not affect the connectors.
        /// </summary>
        public static string GenerateFilterSQL(DataLayerCollection<DataSourceItemInfo> info, object data)
        {
            string s = "";
            foreach (DataSourceItemInfo item in info)
            {
                if (!string.IsNullOrEmpty(item.FilterValue))
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        switch (item.JionSign)
                        {
                            case DataJionSign.Or:
                                s += " or ";
                                break;
                            default:
                                s += " and ";
                                break;
                        }
                    }
                    s += GenerateChildFilterSQL(item, data);
                }
            }
            return s;
        }

        /// <summary>
        /// Renders "column operator value" for one item, naming the column after what the bound
        /// data actually exposes. Example: Key "Orders.Name", a string type, Contains and value
        /// "can't", with data that has an "Orders_Name" column, give " [Orders_Name] like
        /// '%can''t%'". An empty FilterValue returns an empty string. DataType must not be null,
        /// since its FullName is read.
        /// </summary>
        public static string GenerateChildFilterSQL(DataSourceItemInfo item, object data)
        {
            string s = "";
            if (string.IsNullOrEmpty(item.FilterValue))
            {
                return s;
            }

            string key = GetStandardSqlAlias(item.Key);
            // A BindingSource over the data exposes the list's item properties, such as DataTable
            // columns or an element type's public properties, without knowing which kind of source
            // it is.
            BindingSource bindingsource = new BindingSource(data, null);

            PropertyDescriptorCollection pds = bindingsource.GetItemProperties(null);
            // When the data exposes properties but none matches the alias, ignoring case, the bare
            // Name is used instead. With no properties at all, the alias is kept.
            if (pds != null && pds.Count >= 1 && pds.Find(key, true) == null)
            {
                key = item.Name;
            }

            // Custom writes only a space, leaving the whole condition to the value text. A sign
            // with no case here adds no column or operator.
            switch (item.FilterSign)
            {
                case DataCompareSign.Equal:
                    s += " " + GetStandardSqlName(key) + " = ";
                    break;
                case DataCompareSign.Contains:
                    s += " " + GetStandardSqlName(key) + " like ";
                    break;
                case DataCompareSign.GreaterEqual:
                    s += " " + GetStandardSqlName(key) + " >= ";
                    break;
                case DataCompareSign.GreaterThan:
                    s += " " + GetStandardSqlName(key) + " > ";
                    break;
                case DataCompareSign.LessEqual:
                    s += " " + GetStandardSqlName(key) + " <= ";
                    break;
                case DataCompareSign.LessThan:
                    s += " " + GetStandardSqlName(key) + " < ";
                    break;
                case DataCompareSign.NotContains:
                    s += " " + GetStandardSqlName(key) + " not like ";
                    break;
                case DataCompareSign.NotEqual:
                    s += " " + GetStandardSqlName(key) + " <> ";
                    break;
                case DataCompareSign.In:
                    s += " " + GetStandardSqlName(key) + " in ";
                    break;
                case DataCompareSign.Custom:
                    s += " ";
                    break;
            }
            string v = item.FilterValue;
            // A value equal, ignoring case, to the SqlExecuteAdapter_BlankValue resource string
            // means an empty value.
            if (string.Compare(v, Fennerel.Properties.Resources.SqlExecuteAdapter_BlankValue, true) == 0)
            {
                v = "";
            }
            // Numeric and Boolean values are written unquoted, except under Contains and
            // NotContains, which need a quoted like pattern. An In value is wrapped in parentheses
            // as is, so "1,2,3" becomes "(1,2,3)". An empty value appends nothing.
            switch (item.DataType.FullName)
            {
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Single":
                case "System.Double":
                case "System.Decimal":
                case "System.Boolean":
                    if (!string.IsNullOrEmpty(v))
                    {
                        if (item.FilterSign == DataCompareSign.Contains || item.FilterSign == DataCompareSign.NotContains)
                        {
                            s += "'%" + v.Replace("'", "''") + "%'";
                        }
                        else if (item.FilterSign == DataCompareSign.In)
                        {
                            s += "(" + v + ")";
                        }
                        else
                        {
                            s += v;
                        }
                    }
                    break;
                // Other types, such as strings and dates, are quoted with doubled quotes unless
                // the sign is In or Custom, whose text is used verbatim. An empty value under
                // Contains or NotContains reaches the last branch and is written as ''.
                default:
                    if (!string.IsNullOrEmpty(v)
                        && (item.FilterSign == DataCompareSign.Contains || item.FilterSign == DataCompareSign.NotContains))
                    {
                        s += "'%" + v.Replace("'", "''") + "%'";
                    }
                    else if (!string.IsNullOrEmpty(v) && item.FilterSign == DataCompareSign.In)
                    {
                        s += "(" + v + ")";
                    }
                    else if (item.FilterSign == DataCompareSign.Custom)
                    {
                        s += v;
                    }
                    else
                    {
                        s += "'" + v.Replace("'", "''") + "'";
                    }
                    break;
            }
            return s;
        }

        /// <summary>
        /// Renders "field operator value" for a scheme item the same way as GenerateChildFilterSQL,
        /// except that the column comes straight from TableName and Name rather than from bound
        /// data. Example: TableName "Orders", Name "Qty", an Int32 type, GreaterThan and "10" give
        /// " [Orders].[Qty] &gt; 10". An empty FilterValue returns an empty string.
        /// </summary>
        public static string GenerateChildWhereSQL(DataSourceScheme item)
        {
            string s = "";
            if (string.IsNullOrEmpty(item.FilterValue))
            {
                return s;
            }


            string field = null;
            if (!string.IsNullOrEmpty(item.TableName))
            {
                field = GetStandardSqlName(item.TableName) + "." + GetStandardSqlName(item.Name);
            }
            else
            {
                field = GetStandardSqlName(item.Name);
            }

            switch (item.FilterSign)
            {
                case DataCompareSign.Equal:
                    s += " " + field + " = ";
                    break;
                case DataCompareSign.Contains:
                    s += " " + field + " like ";
                    break;
                case DataCompareSign.GreaterEqual:
                    s += " " + field + " >= ";
                    break;
                case DataCompareSign.GreaterThan:
                    s += " " + field + " > ";
                    break;
                case DataCompareSign.LessEqual:
                    s += " " + field + " <= ";
                    break;
                case DataCompareSign.LessThan:
                    s += " " + field + " < ";
                    break;
                case DataCompareSign.NotContains:
                    s += " " + field + " not like ";
                    break;
                case DataCompareSign.NotEqual:
                    s += " " + field + " <> ";
                    break;
                case DataCompareSign.In:
                    s += " " + field + " in ";
                    break;
                case DataCompareSign.Custom:
                    s += " ";
                    break;
            }
            // The blank token from resources is turned into an empty value here too.
            string v = item.FilterValue;
            if (string.Compare(v, Fennerel.Properties.Resources.SqlExecuteAdapter_BlankValue, true) == 0)
            {
                v = "";
            }
            // Value rendering matches GenerateChildFilterSQL case for case.
            switch (item.DataType.FullName)
            {
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Single":
                case "System.Double":
                case "System.Decimal":
                case "System.Boolean":
                    if (!string.IsNullOrEmpty(v))
                    {
                        if (item.FilterSign == DataCompareSign.Contains || item.FilterSign == DataCompareSign.NotContains)
                        {
                            s += "'%" + v.Replace("'", "''") + "%'";
                        }
                        else if (item.FilterSign == DataCompareSign.In)
                        {
                            s += "(" + v + ")";
                        }
                        else
                        {
                            s += v;
                        }
                    }
                    break;
                default:
                    if (!string.IsNullOrEmpty(v)
                        && (item.FilterSign == DataCompareSign.Contains || item.FilterSign == DataCompareSign.NotContains))
                    {
                        s += "'%" + v.Replace("'", "''") + "%'";
                    }
                    else if (!string.IsNullOrEmpty(v) && item.FilterSign == DataCompareSign.In)
                    {
                        s += "(" + v + ")";
                    }
                    else if (item.FilterSign == DataCompareSign.Custom)
                    {
                        s += v;
                    }
                    else
                    {
                        s += "'" + v.Replace("'", "''") + "'";
                    }
                    break;
            }
            return s;
        }

        /// <summary>
        /// Adds a column for every scheme entry whose Name is a public property of the object,
        /// reading the value by reflection. Entries marked ManualGenerationSQL are skipped, so
        /// their columns must be added with GenerateUpdateChildSQL directly. Columns already in
        /// into are also skipped, so columns added that way before this call keep their values.
        /// </summary>
        public void BatchGenerationUpdateChildSQL(object item)
        {
            if (item == null)
            {
                return;
            }
            foreach (DataSourceScheme cis in dictionarySchemesInfo.Values)
            {
                if (cis != null && !cis.ManualGenerationSQL)
                {
                    PropertyInfo pi = item.GetType().GetProperty(cis.Name);
                    // Properties whose value is a list, such as child collections, are not written
                    // as columns. The into test is a text search for "[Name]".
                    if (pi != null && !(pi.GetValue(item, null) is System.Collections.IList) && !into.ToString().Contains("[" + cis.Name + "]"))
                    {
                        GenerateUpdateChildSQL(cis.TableName, cis.Name, pi.GetValue(item, null));
                    }
                }
            }
        }

        /// <summary>
        /// Works like the object overload, but reads each value from the row column named by the
        /// Key alias; Key "Orders.Qty", for example, reads column "Orders_Qty". The column written
        /// is still the scheme Name.
        /// </summary>
        public void BatchGenerationUpdateChildSQL(DataRow row)
        {
            if (row == null)
            {
                return;
            }
            foreach (DataSourceScheme cis in dictionarySchemesInfo.Values)
            {
                if (cis != null && !cis.ManualGenerationSQL)
                {
                    // The duplicate test searches into for the bracketed alias, while
                    // GenerateUpdateChildSQL writes the bracketed Name. The two match only when
                    // the Key's alias equals the Name.
                    if (row.Table.Columns.Contains(GetStandardSqlAlias(cis.Key)) && !into.ToString().Contains("[" + GetStandardSqlAlias(cis.Key) + "]"))
                    {
                        GenerateUpdateChildSQL(cis.TableName, cis.Name, row[GetStandardSqlAlias(cis.Key)]);
                    }
                }
            }
        }

        /// <summary>
        /// Variant for grids: only visible entries are used, and the value comes from the view's
        /// column named by the Key alias. The column written, and tested against into, is the
        /// DisplayName instead of the Name.
        /// </summary>
        public void BatchGenerationUpdateChildSQLByDisplayName(DataRowView row)
        {
            if (row == null)
            {
                return;
            }
            foreach (DataSourceScheme cis in dictionarySchemesInfo.Values)
            {
                if (cis != null && cis.Visible && !cis.ManualGenerationSQL)
                {
                    if (row.DataView.Table.Columns.Contains(GetStandardSqlAlias(cis.Key)) && !into.ToString().Contains("[" + cis.DisplayName + "]"))
                    {
                        GenerateUpdateChildSQL(cis.TableName, cis.DisplayName, row[GetStandardSqlAlias(cis.Key)]);
                    }
                }
            }
        }


        /// <summary>
        /// Compared with the exact text "Sqlite" by ExecuteInsert to choose replace into for
        /// key-based writes.
        /// </summary>
        public String SqlType
        {
            get { return _SqlType; }
            set { _SqlType = value; }
        }

        /// <summary>
        /// Scheme entries indexed by Key, rebuilt whenever a different collection is assigned to
        /// SchemesInfo. The update-generation methods look columns up here by bare name and by
        /// "table.name".
        /// </summary>
        Dictionary<string, DataSourceScheme> dictionarySchemesInfo;

        DataLayerCollection<DataSourceScheme> _SchemesInfo;
        public DataLayerCollection<DataSourceScheme> SchemesInfo
        {
            get { return _SchemesInfo; }
            // Assigning a collection rebuilds the key index; assigning null leaves an empty index.
            set
            {
                // Reassigning the same instance does nothing, so items added to the collection
                // afterwards are not indexed until a different collection is assigned.
                if (!object.ReferenceEquals(_SchemesInfo, value))
                {
                    _SchemesInfo = value;

                    if (dictionarySchemesInfo == null)
                    {
                        dictionarySchemesInfo = new Dictionary<string, DataSourceScheme>();
                    }
                    else
                    {
                        dictionarySchemesInfo.Clear();
                    }

                    if (_SchemesInfo != null)
                    {
                        foreach (DataSourceScheme item in _SchemesInfo)
                        {
                            // On duplicate keys the first item wins. Keys must not be null, since
                            // Dictionary rejects null keys.
                            if (!dictionarySchemesInfo.ContainsKey(item.Key))
                            {
                                dictionarySchemesInfo.Add(item.Key, item);
                            }
                        }
                    }
                }
            }
        }

        private DbConnection _Connection;

        public DbConnection Connection
        {
            get
            {
                return _Connection;
            }
            set
            {
                if (!object.ReferenceEquals(_Connection, value))
                    _Connection = value;
            }
        }

        private DbDataAdapter _Adapter;

        public DbDataAdapter Adapter
        {
            get
            {
                return _Adapter;
            }
            set
            {
                if (!object.ReferenceEquals(_Adapter, value))
                    _Adapter = value;
            }
        }

        /// <summary>
        /// Runs every statement of the instance methods. BeginTransaction, Commit and Rollback set
        /// and clear its Transaction, so Command is expected to use Connection.
        /// </summary>
        private DbCommand _Command;

        public DbCommand Command
        {
            get
            {
                return _Command;
            }
            set
            {
                _Command = value;
            }
        }

        public SqlExecuteAdapter()
        {
        }

        /// <summary>
        /// Fields are set directly, except SchemesInfo, which goes through its setter so the key
        /// index is built.
        /// </summary>
        public SqlExecuteAdapter(DbConnection connection, DbCommand command, DbDataAdapter adapter, DataLayerCollection<DataSourceScheme> iis, string type)
        {
            this._Connection = connection;
            this._Command = command;
            this._Adapter = adapter;
            this.SchemesInfo = iis;
            this._SqlType = type;
        }

        /// <summary>
        /// Opens the connection if it is closed, starts a transaction on it and attaches that
        /// transaction to Command. Commit or Rollback must follow, and both close the connection.
        /// </summary>
        public void BeginTransaction()
        {
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }
            transaction = Connection.BeginTransaction();
            Command.Transaction = transaction;
        }

        /// <summary>
        /// Commits if a transaction was started, detaches it from Command and closes the
        /// connection, so the next Execute call reopens it.
        /// </summary>
        public void Commit()
        {
            if (transaction != null)
            {
                transaction.Commit();
            }
            Command.Transaction = null;
            if (Connection != null && Connection.State != ConnectionState.Closed)
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Works like Commit, but undoes the transaction's work.
        /// </summary>
        public void Rollback()
        {
            if (transaction != null)
            {
                transaction.Rollback();
            }
            Command.Transaction = null;
            if (Connection != null && Connection.State != ConnectionState.Closed)
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Writes the row prepared by EndGenerateUpdateSQL and returns ExecuteNonQuery's
        /// affected-row count, or 0 when the condition query vetoes the write. The connection is
        /// opened if needed and left open. With bykey and SqlType "Sqlite" it runs replace into.
        /// Otherwise, when a where clause produced the select probe, it updates if the probe
        /// returns 1 and inserts if not; with no probe it inserts.
        /// </summary>
        public int ExecuteInsert(bool bykey, string condition)
        {
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }
            if (!string.IsNullOrEmpty(condition))
            {
                Command.CommandText = condition;
                // Only a boxed Int64 zero stops the write; an Int32 or decimal zero, a null or any
                // other value lets it proceed.
                if (object.Equals(Command.ExecuteScalar(), 0L))
                {
                    return 0;
                }
            }
            if (bykey && SqlType == "Sqlite")
            {
                Command.CommandText = replace.ToString();
            }
            else if (select.Length > 0)
            {
                Command.CommandText = select.ToString();
                // A null probe result, meaning no matching row, becomes 0 and leads to insert.
                if (Convert.ToInt64(Command.ExecuteScalar() ?? 0L) == 1L)
                {
                    Command.CommandText = update.ToString();
                }
                else
                {
                    Command.CommandText = insert.ToString();
                }
            }
            else
            {
                Command.CommandText = insert.ToString();
            }
            return Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds a column to a table only if the connection's schema has no such column. Example:
        /// table "Users", field "Age" and type "int" run "alter table [Users] add [Age] int". The
        /// type text is inserted verbatim.
        /// </summary>
        public static void AddTableField(DbCommand com, string table, string field, string type)
        {
            // The original state is recorded so the finally block closes the connection only if
            // this method opened it.
            ConnectionState connectionState = com.Connection.State;
            if (com.Connection.State == ConnectionState.Closed)
            {
                com.Connection.Open();
            }
            try
            {
                // The four restrictions of the Columns collection are catalog, owner, table and
                // column, and null leaves catalog and owner unrestricted. The table name is passed
                // as given, without bracket normalization.
                DataTable dataTable = com.Connection.GetSchema(SqlClientMetaDataCollectionNames.Columns, new string[]{
					null,
					null,
					table,
					field
				});
                // A null table, null rows or zero rows each count as the column being absent.
                if (dataTable == null || dataTable != null && dataTable.Rows == null || dataTable != null && dataTable.Rows != null && dataTable.Rows.Count <= 0)
                {
                    com.CommandText = "alter table " + GetStandardSqlName(table) + " add [" + field + "] " + type;
                    com.ExecuteNonQuery();
                }
            }
            finally
            {
                if (connectionState == ConnectionState.Closed && com.Connection.State != ConnectionState.Closed)
                {
                    com.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs a script as separate statements inside one transaction: all statements commit
        /// together, or on any exception the transaction is rolled back and the exception is thrown
        /// again. A connection that was closed on entry is closed again when the script was
        /// non-empty.
        /// </summary>
        public static void BatchExecuteSQL(DbCommand com, string sql)
        {
            ConnectionState connectionState = com.Connection.State;
            if (com.Connection.State == ConnectionState.Closed)
            {
                com.Connection.Open();
            }
            if (!string.IsNullOrEmpty(sql))
            {
                // Splits on every ';', including one inside a quoted literal, so statement text
                // must not contain semicolons of its own.
                string[] sqls = sql.Split(new char[]{
					';'
				});
                if (sqls != null && sqls.Length >= 1)
                {
                    DbTransaction tran = null;
                    try
                    {
                        tran = com.Connection.BeginTransaction();
                        com.Transaction = tran;
                        string[] array = sqls;
                        for (int i = 0; i < array.Length; i++)
                        {
                            string item = array[i];
                            // Empty pieces, as after a trailing ';' or between two adjacent ones,
                            // are skipped.
                            if (!string.IsNullOrEmpty(item))
                            {
                                com.CommandText = item;
                                com.ExecuteNonQuery();
                            }
                        }
                        if (tran != null)
                        {
                            tran.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        if (tran != null)
                        {
                            tran.Rollback();
                        }
                        throw e;
                    }
                    finally
                    {
                        // Runs after commit or rollback, detaching the transaction and restoring
                        // the connection's closed state.
                        com.Transaction = null;
                        if (connectionState == ConnectionState.Closed && com.Connection.State != ConnectionState.Closed)
                        {
                            com.Connection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs a ";;"-separated script in one transaction, where a statement's scalar result can
        /// skip the statements after it. Example: in "select 2;;A;;B;;C", the first statement
        /// returns 2, so A and B are skipped and C runs. Rollback and connection handling match
        /// BatchExecuteSQL.
        /// </summary>
        public static void BatchExecuteSQLContral(DbCommand com, string sql)
        {
            ConnectionState connectionState = com.Connection.State;
            if (com.Connection.State == ConnectionState.Closed)
            {
                com.Connection.Open();
            }
            if (!string.IsNullOrEmpty(sql))
            {
                // The double separator lets a single statement contain plain semicolons; empty
                // entries are dropped.
                string[] sqls = sql.Split(new string[]{
					";;"
				}, StringSplitOptions.RemoveEmptyEntries);
                if (sqls != null && sqls.Length >= 1)
                {
                    DbTransaction tran = null;
                    try
                    {
                        tran = com.Connection.BeginTransaction();
                        com.Transaction = tran;
                        // Number of following non-blank statements still to skip; 0 means the next
                        // one runs.
                        long skip = 0L;
                        string[] array = sqls;
                        for (int i = 0; i < array.Length; i++)
                        {
                            string item = array[i];
                            // Whitespace-only pieces are neither run nor counted against skip.
                            if (!string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(item.Trim()))
                            {
                                if (skip < 1L)
                                {
                                    com.CommandText = item;
                                    // Every executed statement goes through ExecuteScalar so its
                                    // first value can set skip. Statements that return no value,
                                    // or a value that is not a non-negative whole number, leave
                                    // skip as it was, which is 0 at this point.
                                    object scalar = com.ExecuteScalar();
                                    if (scalar != null)
                                    {
                                        long skipTmp;
                                        if (long.TryParse(scalar.ToString(), out skipTmp) && skipTmp >= 0L)
                                        {
                                            skip = skipTmp;
                                        }
                                    }
                                }
                                else
                                {
                                    // A skipped statement is not run and uses up one count.
                                    skip -= 1L;
                                }
                            }
                        }
                        if (tran != null)
                        {
                            tran.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        if (tran != null)
                        {
                            tran.Rollback();
                        }
                        throw e;
                    }
                    finally
                    {
                        com.Transaction = null;
                        if (connectionState == ConnectionState.Closed && com.Connection.State != ConnectionState.Closed)
                        {
                            com.Connection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like ExecuteInsert without the replace path: after the optional condition veto,
        /// the select probe chooses update or insert, and the affected-row count is returned.
        /// EndGenerateUpdateSQL must have had a non-empty where clause, since otherwise select and
        /// update are empty.
        /// </summary>
        public int ExecuteUpdate(string condition)
        {
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }
            if (!string.IsNullOrEmpty(condition))
            {
                Command.CommandText = condition;
                if (object.Equals(Command.ExecuteScalar(), 0L))
                {
                    return 0;
                }
            }
            Command.CommandText = select.ToString();
            if (Convert.ToInt64(Command.ExecuteScalar() ?? 0L) == 1L)
            {
                Command.CommandText = update.ToString();
            }
            else
            {
                Command.CommandText = insert.ToString();
            }
            return Command.ExecuteNonQuery();
        }
    }
}
