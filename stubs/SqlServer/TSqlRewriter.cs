// Stand-in for SQL Server: rewrites the T-SQL forms that the project's code and LINQ to SQL send into MariaDB's dialect.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>One statement of a T-SQL batch, rewritten for MariaDB.</summary>
    internal class Statement
    {
        /// <summary>The MariaDB text.</summary>
        public string Sql;
        /// <summary>The first keyword (INSERT, UPDATE, DELETE, SELECT ...).</summary>
        public string Verb;
        /// <summary>The table an INSERT, UPDATE or DELETE writes to, without its schema.</summary>
        public string Table;
        /// <summary>For <c>SET @x = expr</c>: the variable that takes the value of <c>SELECT expr</c>.</summary>
        public string Variable;
        /// <summary>Integer sizes (0 for bit) of CONVERT and COUNT results, in the order they appear; computed integer columns take them.</summary>
        public List<int> Hints = new List<int>();

        /// <summary>The TDS command code of the DONE token.</summary>
        public ushort Command
        {
            get { return (ushort)(Verb == "INSERT" ? 0xC3 : Verb == "DELETE" ? 0xC4 : Verb == "UPDATE" ? 0xC5 : 0); }
        }
    }

    /// <summary>
    /// Splits a T-SQL batch into statements and rewrites brackets, TOP (n), SCOPE_IDENTITY(), CONVERT(type, expr),
    /// SET @p = expr and month-first datetime literals; other text is handed on as it is.
    /// </summary>
    internal static class TSqlRewriter
    {
        private static readonly Regex Tokens = new Regex(
            @"\G(?:N?(?<s>'(?:[^']|'')*')|\[(?<b>(?:[^\]]|\]\])*)\]|(?<w>@@\w+|[@#A-Za-z_][\w@$#]*)|(?<n>\d+(?:\.\d*)?)|(?<c>--[^\n]*|/\*.*?\*/)|(?<ws>\s+)|(?<p>.))",
            RegexOptions.Singleline);

        private static readonly Dictionary<string, int> IntegerSizes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "BIT", 0 }, { "TINYINT", 1 }, { "SMALLINT", 2 }, { "INT", 4 }, { "BIGINT", 8 }
        };

        /// <summary>Rewrites a batch into the MariaDB statements it holds.</summary>
        public static List<Statement> Rewrite(string tsql)
        {
            List<Match> tokens = new List<Match>();
            for (Match m = Tokens.Match(tsql); m.Success && m.Length > 0; m = m.NextMatch())
            {
                if (!m.Groups["c"].Success)
                {
                    tokens.Add(m);
                }
            }
            List<Statement> statements = new List<Statement>();
            Statement statement = null;
            StringBuilder sql = new StringBuilder();
            Stack<string> closers = new Stack<string>();
            Dictionary<int, string> limits = new Dictionary<int, string>();
            string previous = null;
            bool sawSet = false, sawValues = false, tableNext = false;
            for (int i = 0; i < tokens.Count; i++)
            {
                Match token = tokens[i];
                string text = token.Value, word = token.Groups["w"].Success ? text.ToUpperInvariant() : null;
                if (token.Groups["ws"].Success)
                {
                    sql.Append(' ');
                    continue;
                }
                if (closers.Count == 0 && (text == ";" || (word != null && statement != null && StartsStatement(word, statement.Verb, previous, sawSet, sawValues))))
                {
                    End(statement, sql, limits, statements);
                    statement = null;
                    if (text == ";")
                    {
                        continue;
                    }
                }
                if (statement == null)
                {
                    statement = new Statement();
                    statement.Verb = word ?? text;
                    sawSet = sawValues = false;
                    tableNext = false;
                    int at = Next(tokens, i), equals = Next(tokens, at);
                    if (word == "SET" && at < tokens.Count && tokens[at].Value.StartsWith("@") && equals < tokens.Count && tokens[equals].Value == "=")
                    {
                        statement.Variable = tokens[at].Value;
                        sql.Append("SELECT");
                        i = equals;
                        continue;
                    }
                }
                previous = word ?? text;
                if (tableNext && (word != null || token.Groups["b"].Success))
                {
                    statement.Table = token.Groups["b"].Success ? token.Groups["b"].Value : text;
                    int dot = Next(tokens, i);
                    tableNext = dot < tokens.Count && tokens[dot].Value == ".";
                }
                if (token.Groups["s"].Success)
                {
                    sql.Append(DateLiteral(token.Groups["s"].Value));
                }
                else if (token.Groups["b"].Success)
                {
                    sql.Append('`').Append(token.Groups["b"].Value.Replace("]]", "]").Replace("`", "``")).Append('`');
                }
                else if (text == "(")
                {
                    closers.Push(")");
                    sql.Append(text);
                }
                else if (text == ")" && closers.Count > 0)
                {
                    AppendLimit(sql, limits, closers.Count);
                    sql.Append(closers.Pop());
                }
                else if (word == "TOP")
                {
                    int n = Next(tokens, i);
                    if (tokens[n].Value == "(")
                    {
                        n = Next(tokens, n);
                        limits[closers.Count] = tokens[n].Value;
                        n = Next(tokens, n);
                    }
                    else
                    {
                        limits[closers.Count] = tokens[n].Value;
                    }
                    i = n;
                }
                else if (word == "CONVERT" && Next(tokens, i) < tokens.Count && tokens[Next(tokens, i)].Value == "(")
                {
                    StringBuilder type = new StringBuilder();
                    int depth = 0, n = Next(tokens, i) + 1;
                    for (; n < tokens.Count && (depth > 0 || tokens[n].Value != ","); n++)
                    {
                        depth += tokens[n].Value == "(" ? 1 : tokens[n].Value == ")" ? -1 : 0;
                        type.Append(tokens[n].Value.Trim());
                    }
                    closers.Push(" AS " + CastType(type.ToString(), statement.Hints) + ")");
                    sql.Append("CAST(");
                    i = n;
                }
                else if (word == "SCOPE_IDENTITY")
                {
                    sql.Append("LAST_INSERT_ID");
                }
                else if (word == "@@IDENTITY" || word == "@@ROWCOUNT")
                {
                    sql.Append(word == "@@IDENTITY" ? "LAST_INSERT_ID()" : "ROW_COUNT()");
                }
                else if (word == "COUNT" || word == "COUNT_BIG")
                {
                    statement.Hints.Add(word == "COUNT" ? 4 : 8);
                    sql.Append("COUNT");
                }
                else
                {
                    sql.Append(text);
                    sawSet |= closers.Count == 0 && word == "SET";
                    sawValues |= closers.Count == 0 && word == "VALUES";
                    tableNext |= word == "INTO" || (word == "UPDATE" && statement.Table == null) || (word == "FROM" && statement.Verb == "DELETE" && statement.Table == null);
                }
            }
            End(statement, sql, limits, statements);
            return statements;
        }

        /// <summary>Whether a keyword at the outer level begins a new statement of the batch.</summary>
        private static bool StartsStatement(string word, string verb, string previous, bool sawSet, bool sawValues)
        {
            switch (word)
            {
                case "SELECT":
                    return previous != "(" && previous != "UNION" && previous != "ALL" && previous != "EXCEPT" && previous != "INTERSECT"
                        && !(verb == "INSERT" && !sawValues) && verb != "WITH";
                case "SET":
                    return !(verb == "UPDATE" && !sawSet);
                case "INSERT":
                case "UPDATE":
                case "DELETE":
                    return previous != "ON" && previous != "FOR";
                default:
                    return false;
            }
        }

        private static void End(Statement statement, StringBuilder sql, Dictionary<int, string> limits, List<Statement> statements)
        {
            AppendLimit(sql, limits, 0);
            if (statement != null && sql.ToString().Trim().Length > 0)
            {
                statement.Sql = sql.ToString().Trim();
                statements.Add(statement);
            }
            sql.Length = 0;
        }

        private static void AppendLimit(StringBuilder sql, Dictionary<int, string> limits, int depth)
        {
            string limit;
            if (limits.TryGetValue(depth, out limit))
            {
                sql.Append(" LIMIT ").Append(limit);
                limits.Remove(depth);
            }
        }

        private static int Next(List<Match> tokens, int i)
        {
            for (i++; i < tokens.Count && tokens[i].Groups["ws"].Success; i++)
            {
            }
            return i;
        }

        /// <summary>MariaDB's CAST type for a T-SQL CONVERT type; integer sizes are kept as hints.</summary>
        private static string CastType(string type, List<int> hints)
        {
            int paren = type.IndexOf('(');
            string name = (paren < 0 ? type : type.Substring(0, paren)).ToUpperInvariant(), arguments = paren < 0 ? string.Empty : type.Substring(paren);
            int size;
            if (IntegerSizes.TryGetValue(name, out size))
            {
                hints.Add(size);
                return "SIGNED";
            }
            switch (name)
            {
                case "DECIMAL": case "NUMERIC": return "DECIMAL" + (arguments.Length > 0 ? arguments : "(18,0)");
                case "MONEY": case "SMALLMONEY": return "DECIMAL(19,4)";
                // REAL becomes DOUBLE here, so CONVERT(real, x) yields an 8-byte float, where SQL
                // Server gives a 4-byte real.
                case "FLOAT": case "REAL": return "DOUBLE";
                // DATETIME2 becomes MariaDB's DATETIME, which keeps no fractional seconds, while
                // SQL Server's datetime2 keeps them.
                case "DATETIME": case "SMALLDATETIME": case "DATETIME2": return "DATETIME";
                case "DATE": case "TIME": return name;
                // CONVERT to uniqueidentifier yields a 36-character string here, which reaches the
                // client as text rather than as the uniqueidentifier SQL Server returns.
                case "UNIQUEIDENTIFIER": return "CHAR(36)";
                // The length is dropped, so CONVERT(varbinary(4), x) is not cut to 4 bytes as SQL
                // Server would cut it.
                case "VARBINARY": case "BINARY": case "IMAGE": return "BINARY";
                // Every unlisted type, nvarchar and varchar included, becomes CHAR; with no length
                // or with (max) there is no limit, whereas SQL Server's CONVERT(varchar, x)
                // without a length stops at 30 characters.
                default: return "CHAR" + (Regex.IsMatch(arguments, @"^\(\d+\)$") ? arguments : string.Empty);
            }
        }

        /// <summary>A month-first datetime literal ('03/05/2024 14:07:09') as MariaDB reads it; other strings as they are.</summary>
        private static string DateLiteral(string literal)
        {
            DateTime value;
            string text = literal.Substring(1, literal.Length - 2);
            // Month-first is assumed whatever the session's DATEFORMAT or language, whereas SQL
            // Server reads such a literal by the session's date format.
            if (Regex.IsMatch(text, @"^\d{1,2}/\d{1,2}/\d{4}( .*)?$") && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return "'" + value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            }
            return literal;
        }
    }
}
