// Stand-in for Microsoft Jet 4.0 (Access) behind System.Data.OleDb, which Mono cannot reach: the OleDb
// classes with the members the pages call, over SQLite (Mono.Data.Sqlite). "Provider=Microsoft.Jet.Oledb.4.0;
// Data Source=<file>" opens <file> as an SQLite database; the Access SQL is translated (Jet.Translate) and the
// values come back typed as Jet gives them, from the declared column types (Jet.Kind, Jet.Value).
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal string DataSource;
        internal SqliteConnection Db;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
            cs.ConnectionString = connectionString;
            object v;
            if (cs.TryGetValue("data source", out v)) DataSource = (string)v;
        }

        public ConnectionState State { get { return Db == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public void Open()
        {
            if (Db != null) return;
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = DataSource;
            b.FailIfMissing = true;
            b.DefaultTimeout = 30;
            Db = new SqliteConnection(b.ConnectionString);
            Db.Open();
        }

        public void Close()
        {
            if (Db != null) Db.Dispose();
            Db = null;
        }

        public void Dispose() { Close(); }
    }

    public class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Jet.Command(Connection, CommandText)) return cmd.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            OleDbDataReader r = new OleDbDataReader(Jet.Query(Connection, CommandText));
            if ((behavior & CommandBehavior.CloseConnection) != 0) r.Owner = Connection;
            return r;
        }

        public void Dispose() { }
    }

    public class OleDbDataAdapter
    {
        string sql;
        OleDbConnection conn;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            sql = selectCommandText;
            conn = selectConnection;
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OleDbConnection(selectConnectionString)) { }

        public int Fill(DataSet dataSet) { return Fill(dataSet, "Table"); }

        // as DbDataAdapter: opens and closes a closed connection, appends to a table of that name already in the set
        public int Fill(DataSet dataSet, string srcTable)
        {
            Jet.Result r;
            bool closed = conn.State == ConnectionState.Closed;
            conn.Open();
            try { r = Jet.Query(conn, sql); }
            finally { if (closed) conn.Close(); }
            DataTable t = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
            int[] map = new int[r.Names.Length];
            for (int i = 0; i < map.Length; i++)
            {
                if (!t.Columns.Contains(r.Names[i])) t.Columns.Add(r.Names[i], r.Types[i]);
                map[i] = t.Columns.IndexOf(r.Names[i]);
            }
            foreach (object[] v in r.Rows)
            {
                DataRow row = t.NewRow();
                for (int i = 0; i < map.Length; i++) row[map[i]] = v[i];
                t.Rows.Add(row);
                row.AcceptChanges();
            }
            return r.Rows.Count;
        }
    }

    // the rows are read at once, so that an unclosed reader holds no lock on the file
    public class OleDbDataReader : IDisposable
    {
        Jet.Result r;
        int row = -1;
        internal OleDbConnection Owner;

        internal OleDbDataReader(Jet.Result result) { r = result; }

        public bool Read() { return ++row < r.Rows.Count; }

        public object this[string name] { get { return r.Rows[row][r.Ordinal(name)]; } }

        public object this[int i] { get { return r.Rows[row][i]; } }

        public void Close()
        {
            if (Owner != null) Owner.Close();
            Owner = null;
        }

        public void Dispose() { Close(); }
    }

    internal static class Jet
    {
        internal class Result
        {
            public string[] Names;
            public Type[] Types;
            public List<object[]> Rows = new List<object[]>();

            public Result(int n) { Names = new string[n]; Types = new Type[n]; }

            // as DbDataAdapter names a repeated column: id, id1, id2…
            public void Name(int i, string name)
            {
                string n = name;
                for (int k = 1; Ordinal(n, false) >= 0; k++) n = name + k;
                Names[i] = n;
            }

            public int Ordinal(string name, bool must = true)
            {
                int i = Array.FindIndex(Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                if (i < 0 && must) throw new IndexOutOfRangeException(name);
                return i;
            }

            // a column without a declared type takes the type of its values: Double for mixed numbers, else object when they differ
            public void Settle()
            {
                for (int i = 0; i < Types.Length; i++)
                {
                    if (Types[i] != null) continue;
                    foreach (object[] v in Rows)
                        if (!(v[i] is DBNull) && Types[i] != v[i].GetType())
                            Types[i] = Types[i] == null ? v[i].GetType() : Types[i] != typeof(string) && !(v[i] is string) && v[i] is IConvertible ? typeof(double) : typeof(object);
                    if (Types[i] == null) Types[i] = typeof(string);
                }
            }
        }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Dictionary<string, KeyValuePair<long, Dictionary<string, List<string[]>>>> schemas = new Dictionary<string, KeyValuePair<long, Dictionary<string, List<string[]>>>>();

        internal static SqliteCommand Command(OleDbConnection c, string sql)
        {
            if (c == null || c.Db == null) throw new InvalidOperationException("The connection is not open.");
            SqliteCommand cmd = c.Db.CreateCommand();
            cmd.CommandText = Translate(sql, Tables(c));
            return cmd;
        }

        internal static Result Query(OleDbConnection c, string sql)
        {
            using (SqliteCommand cmd = Command(c, sql))
            using (SqliteDataReader rd = cmd.ExecuteReader())
            {
                Result r = new Result(rd.FieldCount);
                char[] kinds = new char[rd.FieldCount];
                for (int i = 0; i < kinds.Length; i++)
                {
                    r.Name(i, rd.GetName(i));
                    kinds[i] = Kind(rd.GetDataTypeName(i));
                    r.Types[i] = TypeOf(kinds[i]);
                }
                while (rd.Read())
                {
                    object[] v = new object[kinds.Length];
                    for (int i = 0; i < v.Length; i++) v[i] = Value(Raw(rd, i, kinds[i]), kinds[i]);
                    r.Rows.Add(v);
                }
                r.Settle();
                return r;
            }
        }

        // Jet's field types by the declared SQLite type name (its first word): b Yes/No, i Long, d Date/Time,
        // m Currency, f Double, s Text/Memo; ? no declared type (an expression): typed by its value
        internal static char Kind(string decl)
        {
            switch (Regex.Match(decl ?? "", @"^\s*(\w*)").Groups[1].Value.ToUpperInvariant())
            {
                case "YESNO": case "BIT": case "BOOLEAN": case "BOOL": case "LOGICAL": return 'b';
                case "COUNTER": case "AUTOINCREMENT": case "LONG": case "INTEGER": case "INT": case "SHORT": case "SMALLINT": case "BYTE": return 'i';
                case "DATETIME": case "DATE": case "TIME": return 'd';
                case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC": return 'm';
                case "DOUBLE": case "FLOAT": case "REAL": case "SINGLE": return 'f';
                case "": return '?';
                default: return 's';
            }
        }

        static Type TypeOf(char kind)
        {
            switch (kind)
            {
                case 'b': return typeof(bool);
                case 'i': return typeof(int);
                case 'd': return typeof(DateTime);
                case 'm': return typeof(decimal);
                case 'f': return typeof(double);
                case 's': return typeof(string);
                default: return null;
            }
        }

        // the value as SQLite stores it: Mono.Data.Sqlite would convert it by the declared type, not as Jet does
        static object Raw(SqliteDataReader rd, int i, char kind)
        {
            if (rd.IsDBNull(i)) return null;
            if (kind == '?') return rd.GetValue(i);
            if (kind == 's' || kind == 'd') try { return rd.GetString(i); } catch (InvalidCastException) { }
            try { return rd.GetInt64(i); } catch (InvalidCastException) { }
            try { return rd.GetDouble(i); } catch (InvalidCastException) { }
            try { return rd.GetString(i); } catch (InvalidCastException) { }
            return rd.GetValue(i);
        }

        static object Value(object raw, char kind)
        {
            if (raw == null) return DBNull.Value;
            string s = raw as string;
            bool b;
            double x;
            switch (kind)
            {
                case 'b':
                    if (s == null) return Convert.ToDouble(raw) != 0;
                    if (bool.TryParse(s.Trim(), out b)) return b;
                    return double.TryParse(s, NumberStyles.Float, Inv, out x) && x != 0;
                case 'i': return Convert.ToInt32(raw, Inv);
                case 'd': return s == null ? DateTime.FromOADate(Convert.ToDouble(raw)) : DateTime.Parse(s, Inv);
                case 'm': return Convert.ToDecimal(raw, Inv);
                case 'f': return Convert.ToDouble(raw, Inv);
                case 's': return s ?? Convert.ToString(raw, Inv);
                default: return raw is long && (long)raw >= int.MinValue && (long)raw <= int.MaxValue ? (object)(int)(long)raw : raw;
            }
        }

        // table name → its columns [name, declared type], read again when the schema changes
        static Dictionary<string, List<string[]>> Tables(OleDbConnection c)
        {
            long version;
            using (SqliteCommand cmd = c.Db.CreateCommand())
            {
                cmd.CommandText = "pragma schema_version";
                version = Convert.ToInt64(cmd.ExecuteScalar());
            }
            lock (schemas)
            {
                KeyValuePair<long, Dictionary<string, List<string[]>>> known;
                if (schemas.TryGetValue(c.DataSource, out known) && known.Key == version) return known.Value;
                Dictionary<string, List<string[]>> tables = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
                using (SqliteCommand cmd = c.Db.CreateCommand())
                {
                    cmd.CommandText = "select m.name, p.name, p.type from sqlite_master m, pragma_table_info(m.name) p where m.type in ('table','view') order by m.name, p.cid";
                    using (SqliteDataReader rd = cmd.ExecuteReader())
                        while (rd.Read())
                        {
                            string table = Convert.ToString(rd.GetValue(0));
                            if (!tables.ContainsKey(table)) tables[table] = new List<string[]>();
                            tables[table].Add(new string[] { Convert.ToString(rd.GetValue(1)), Convert.ToString(rd.GetValue(2)) });
                        }
                }
                schemas[c.DataSource] = new KeyValuePair<long, Dictionary<string, List<string[]>>>(version, tables);
                return tables;
            }
        }

        // Access SQL → SQLite: TOP n → LIMIT n (also in subqueries), True/False → -1/0, 'True'/'False' and date
        // strings given to a Yes/No or Date/Time column (compared, assigned, inserted) → -1/0 and 'yyyy-MM-dd HH:mm:ss',
        // #date# → 'yyyy-MM-dd HH:mm:ss', Left(s,n) → substr(s,1,n), Now() → the local time, & → ||.
        // [names], Chinese names and Is Null SQLite takes as they are.
        internal static string Translate(string sql, Dictionary<string, List<string[]>> tables)
        {
            List<string> t = Tokens(sql);
            string[] before = new string[t.Count + 1];
            Dictionary<string, string> cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string[]> tc;
            foreach (string s in t)
                if (tables.TryGetValue(Name(s), out tc))
                    foreach (string[] col in tc) if (!cols.ContainsKey(col[0])) cols[col[0]] = col[1];
            Dictionary<int, string> inserted = Inserted(t, tables);
            for (int i = 0; i < t.Count; i++)
            {
                string s = t[i], low = s.ToLowerInvariant(), col, decl;
                int n = Next(t, i), p = Prev(t, i);
                if ((low == "true" || low == "false") && !Is(t, n, "(") && !Is(t, p, ".")) t[i] = low == "true" ? "-1" : "0";
                else if (low == "now" && Is(t, n, "(") && Is(t, Next(t, n), ")"))
                {
                    t[i] = "strftime('%Y-%m-%d %H:%M:%S','now','localtime')";
                    t[Next(t, n)] = t[n] = "";
                }
                else if (low == "left" && Is(t, n, "("))
                {
                    t[i] = "substr";
                    for (int k = n + 1, depth = 0; k < t.Count && depth >= 0; k++)
                    {
                        if (t[k] == "(") depth++;
                        else if (t[k] == ")") depth--;
                        else if (t[k] == "," && depth == 0) { t[k] = ", 1,"; break; }
                    }
                }
                else if (s == "&") t[i] = "||";
                else if (s.Length > 2 && s[0] == '#') t[i] = Literal("'" + s.Substring(1, s.Length - 2) + "'", 'd');
                else if (s.Length > 0 && s[0] == '\'' && ((col = inserted.ContainsKey(i) ? inserted[i] : Compared(t, i)) != null) && cols.TryGetValue(col, out decl))
                    t[i] = Literal(s, Kind(decl));
                else if (low == "select")
                {
                    int k = Is(t, n, "distinct") || Is(t, n, "all") ? Next(t, n) : n, m = Next(t, k);
                    if (!Is(t, k, "top") || m >= t.Count) continue;
                    string top = t[m];
                    t[k] = t[m] = "";
                    int e = m + 1;
                    for (int depth = 0; e < t.Count; e++)
                    {
                        if (t[e] == "(") depth++;
                        else if (t[e] == ")" && depth-- == 0) break;
                    }
                    before[e] += " limit " + top;
                }
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++) sb.Append(before[i]).Append(t[i]);
            return sb.Append(before[t.Count]).ToString();
        }

        // a quoted string, a [name], a #date#, a word (names, keywords, numbers, Chinese), blanks, or one sign (<=, >=, <>, != as one)
        static List<string> Tokens(string sql)
        {
            List<string> t = new List<string>();
            for (int i = 0, j; i < sql.Length; i = j)
            {
                char c = sql[i];
                j = i + 1;
                if (c == '\'')
                {
                    while (j < sql.Length && !(sql[j] == '\'' && (j + 1 == sql.Length || sql[j + 1] != '\''))) j += sql[j] == '\'' ? 2 : 1;
                    j = Math.Min(j + 1, sql.Length);
                }
                else if (c == '[') j = sql.IndexOf(']', i) < 0 ? sql.Length : sql.IndexOf(']', i) + 1;
                else if (c == '#' && sql.IndexOf('#', j) > 0) j = sql.IndexOf('#', j) + 1;
                else if (IsWord(c)) while (j < sql.Length && IsWord(sql[j])) j++;
                else if (char.IsWhiteSpace(c)) while (j < sql.Length && char.IsWhiteSpace(sql[j])) j++;
                else if (j < sql.Length && (sql[j] == '=' && "<>!".IndexOf(c) >= 0 || c == '<' && sql[j] == '>')) j++;
                t.Add(sql.Substring(i, j - i));
            }
            return t;
        }

        static bool IsWord(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '$' || (c > 127 && !char.IsWhiteSpace(c)); }

        static bool Blank(string s) { return s.Trim().Length == 0; }

        static int Next(List<string> t, int i)
        {
            for (i++; i < t.Count && Blank(t[i]); i++) ;
            return i;
        }

        static int Prev(List<string> t, int i)
        {
            for (i--; i >= 0 && Blank(t[i]); i--) ;
            return i;
        }

        static bool Is(List<string> t, int i, string word) { return i >= 0 && i < t.Count && string.Equals(t[i], word, StringComparison.OrdinalIgnoreCase); }

        static string Name(string s) { return s.Length > 1 && s[0] == '[' ? s.Substring(1, s.Length - 2) : s; }

        static bool IsOp(List<string> t, int i) { return i >= 0 && i < t.Count && Array.IndexOf(new[] { "=", "<>", "<", ">", "<=", ">=", "!=" }, t[i]) >= 0; }

        // the column a string is compared with: col = 'x', 'x' = col, col like 'x', col between 'x' and 'y'
        static string Compared(List<string> t, int i)
        {
            int p = Prev(t, i), n = Next(t, i);
            if (Is(t, p, "and") && Prev(t, p) >= 0 && t[Prev(t, p)][0] == '\'' && Is(t, Prev(t, Prev(t, p)), "between")) p = Prev(t, Prev(t, p));
            if (IsOp(t, p) || Is(t, p, "like") || Is(t, p, "between")) return Prev(t, p) >= 0 ? Name(t[Prev(t, p)]) : null;
            if (IsOp(t, n) && Next(t, n) < t.Count) return Name(t[Next(t, n)]);
            return null;
        }

        // insert into T [(cols)] values (…): the column each quoted value goes to, by the list or by the table's order
        static Dictionary<int, string> Inserted(List<string> t, Dictionary<string, List<string[]>> tables)
        {
            Dictionary<int, string> at = new Dictionary<int, string>();
            int k = Next(t, -1);
            if (!Is(t, k, "insert")) return at;
            k = Next(t, Next(t, k));
            List<string[]> tc;
            List<string> names = new List<string>();
            if (k < t.Count && tables.TryGetValue(Name(t[k]), out tc)) foreach (string[] col in tc) names.Add(col[0]);
            k = Next(t, k);
            if (Is(t, k, "("))
            {
                names.Clear();
                for (k = Next(t, k); k < t.Count && t[k] != ")"; k = Next(t, k)) if (t[k] != ",") names.Add(Name(t[k]));
                k = Next(t, k);
            }
            if (!Is(t, k, "values") || !Is(t, Next(t, k), "(")) return at;
            for (int i = Next(t, Next(t, k)), col = 0, depth = 0; i < t.Count && depth >= 0; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")") depth--;
                else if (t[i] == "," && depth == 0) col++;
                else if (t[i].Length > 0 && t[i][0] == '\'' && depth == 0 && col < names.Count) at[i] = names[col];
            }
            return at;
        }

        // a string given to a column of that kind, as Jet would take it
        static string Literal(string s, char kind)
        {
            string v = s.Substring(1, Math.Max(0, s.Length - 2)).Replace("''", "'").Trim();
            DateTime d;
            if (kind == 'b' && Regex.IsMatch(v, "^(true|yes|on|-1|1)$", RegexOptions.IgnoreCase)) return "-1";
            if (kind == 'b' && Regex.IsMatch(v, "^(false|no|off|0)$", RegexOptions.IgnoreCase)) return "0";
            if (kind == 'd' && Regex.IsMatch(v, @"^(\d{4}[-/.]\d{1,2}[-/.]\d{1,2}|\d{1,2}/\d{1,2}/\d{4})((\s+|T)\d{1,2}:\d{1,2}(:\d{1,2}(\.\d+)?)?(\s*[AP]M)?)?$", RegexOptions.IgnoreCase)
                && DateTime.TryParse(v, Inv, DateTimeStyles.None, out d)) return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", Inv) + "'";
            return s;
        }
    }
}
