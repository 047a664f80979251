// Stand-in for the Oracle server's SQL layer: lexes Oracle SQL and translates it to SQLite (dates are OLE-automation day numbers).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace Devart.Data.Oracle
{
    internal enum K { Id, QId, Str, Num, Bind, Op }

    internal sealed class Tok
    {
        public K K;
        public string S;
        public int Line, Col;
        public Tok(K k, string s) { K = k; S = s; }
        public string U { get { return K == K.Id ? S.ToUpperInvariant() : K == K.QId ? S : null; } }
        public bool Is(string s) { return K == K.Id ? string.Equals(S, s, StringComparison.OrdinalIgnoreCase) : K == K.Op && S == s; }
        public bool IsName { get { return K == K.Id || K == K.QId; } }
        public override string ToString() { return S; }
    }

    internal sealed class Result
    {
        public string[] Names = new string[0];
        public Type[] Types = new Type[0];
        public List<object[]> Rows;
        public int Affected = -1;
    }

    internal static class Sql
    {
        public static List<Tok> Lex(string s)
        {
            List<Tok> l = new List<Tok>();
            int i = 0, n = s.Length, line = 1, ls = 0;
            while (i < n)
            {
                char c = s[i];
                if (c == '\n') { line++; ls = i + 1; }
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2);
                    e = e < 0 ? n : e + 2;
                    for (; i < e; i++) if (s[i] == '\n') { line++; ls = i + 1; }
                    continue;
                }
                Tok t;
                int b = i;
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    StringBuilder sb = new StringBuilder();
                    for (i++; i < n; i++)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i++; continue; } i++; break; }
                        sb.Append(s[i]);
                    }
                    t = new Tok(K.Str, sb.ToString());
                }
                else if (c == '"')
                {
                    int e = s.IndexOf('"', i + 1);
                    if (e < 0) e = n;
                    t = new Tok(K.QId, s.Substring(i + 1, e - i - 1));
                    i = e + 1;
                }
                else if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(s[i + 1]))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.' && !(i + 1 < n && s[i + 1] == '.'))) i++;
                    if (i + 1 < n && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                        for (i += 2; i < n && char.IsDigit(s[i]); i++) { }
                    t = new Tok(K.Num, s.Substring(b, i - b));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#')) i++;
                    t = new Tok(K.Id, s.Substring(b, i - b));
                }
                else if (c == ':' && i + 1 < n && (char.IsLetterOrDigit(s[i + 1]) || s[i + 1] == '_' || s[i + 1] == '"'))
                {
                    i++;
                    if (s[i] == '"') { int e = s.IndexOf('"', i + 1); if (e < 0) e = n - 1; t = new Tok(K.Bind, s.Substring(i + 1, e - i - 1)); i = e + 1; }
                    else { while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#')) i++; t = new Tok(K.Bind, s.Substring(b + 1, i - b - 1)); }
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    if (i + 2 < n && s.Substring(i, 3) == "(+)") { t = new Tok(K.Op, "(+)"); i += 3; }
                    else if (two == "||" || two == ":=" || two == "=>" || two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "^=" || two == ".." || two == "**") { t = new Tok(K.Op, two == "^=" ? "!=" : two); i += 2; }
                    else { t = new Tok(K.Op, c.ToString()); i++; }
                }
                t.Line = line;
                t.Col = b - ls + 1;
                l.Add(t);
            }
            return l;
        }

        public static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")") && --d == 0) return i;
            }
            throw new OracleException(907, "missing right parenthesis");
        }

        // Splits t[from..to) at commas (or another separator) of paren depth 0.
        public static List<List<Tok>> Split(List<Tok> t, int from, int to, string sep = ",")
        {
            List<List<Tok>> r = new List<List<Tok>>();
            List<Tok> cur = new List<Tok>();
            int d = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) d--;
                if (d == 0 && t[i].Is(sep)) { r.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t[i]);
            }
            if (cur.Count > 0 || r.Count > 0) r.Add(cur);
            return r;
        }

        public static string Text(IEnumerable<Tok> t)
        {
            StringBuilder sb = new StringBuilder();
            Tok prev = null;
            foreach (Tok x in t)
            {
                if (prev != null && Space(prev, x)) sb.Append(' ');
                sb.Append(x.K == K.Str ? "'" + x.S.Replace("'", "''") + "'" : x.K == K.QId ? "\"" + x.S + "\"" : x.K == K.Bind ? ":" + x.S : x.S);
                prev = x;
            }
            return sb.ToString();
        }

        private static bool Space(Tok a, Tok b)
        {
            if (a.Is(".") || b.Is(".") || a.Is("(") || b.Is(")") || b.Is(",")) return false;
            return !(b.Is("(") && a.K == K.Id);
        }

        public static readonly HashSet<string> Functions = new HashSet<string>(("TO_CHAR TO_DATE TO_TIMESTAMP TO_NUMBER TRUNC DECODE NVL2 LPAD RPAD INSTR MOD CEIL FLOOR POWER SQRT SIGN " +
            "INITCAP ADD_MONTHS LAST_DAY MONTHS_BETWEEN CONCAT BITAND SYS_GUID CHR ASCII LENGTHB SUBSTRB REGEXP_LIKE REGEXP_REPLACE REGEXP_SUBSTR EXTRACT").Split(' '));

        // Translates an Oracle SELECT/DML statement (or expression list) to SQLite. bind(name, ordinal) gives a bind variable's value.
        public static string Translate(Session s, List<Tok> t, Func<string, int, object> bind, List<object> values)
        {
            t = Rownum(ConnectBy(new List<Tok>(t)));
            StringBuilder sb = new StringBuilder();
            List<string> names = new List<string>();
            Emit(s, t, 0, t.Count, sb, bind, values, names, new Dictionary<int, string>());
            return sb.ToString();
        }

        private static void Emit(Session s, List<Tok> t, int from, int to, StringBuilder sb, Func<string, int, object> bind, List<object> values, List<string> names, Dictionary<int, string> suffix)
        {
            Tok prev = null;
            for (int i = from; i < to; i++)
            {
                Tok x = t[i];
                Tok nx = i + 1 < to ? t[i + 1] : null;
                bool call = nx != null && nx.Is("(");
                string o = null;
                bool afterDot = prev != null && prev.Is(".");
                if (x.K == K.Id && !afterDot)
                {
                    string u = x.U;
                    if (nx != null && nx.Is(".") && i + 2 < to && t[i + 2].IsName)
                    {
                        string u2 = t[i + 2].U;
                        if (u2 == "NEXTVAL" || u2 == "CURRVAL") { o = Num(s.Sequence(u, u2 == "NEXTVAL")); i += 2; }
                        else if (s.Db.IsSchema(u)) { i++; continue; }
                        else if (u == "QUEST_BMF_CAPTURE" && u2 == "ACTIVE_TRACE_PASSED" && i + 3 < to && t[i + 3].Is("("))
                        {
                            if (!s.PackageInstalled()) throw new OracleException(904, "\"QUEST_BMF_CAPTURE\".\"ACTIVE_TRACE_PASSED\": invalid identifier");
                            o = "(CASE WHEN";
                            suffix[Match(t, i + 3)] = " IN (SELECT AUDSID FROM QBC_TRACED$) THEN 'TRUE' ELSE 'FALSE' END)";
                            i += 2;
                        }
                    }
                    if (o == null)
                    {
                        switch (u)
                        {
                            case "SYSDATE": case "CURRENT_DATE": o = "ORA_FN('SYSDATE')"; break;
                            case "SYSTIMESTAMP": case "CURRENT_TIMESTAMP": case "LOCALTIMESTAMP": o = "ORA_FN('SYSTIMESTAMP')"; break;
                            case "USER": if (!call) o = "'" + s.User + "'"; break;
                            case "UID": if (!call) o = s.UserId.ToString(); break;
                            case "NVL": if (call) o = "IFNULL"; break;
                            case "GREATEST": if (call) o = "MAX"; break;
                            case "LEAST": if (call) o = "MIN"; break;
                            case "MINUS": o = "EXCEPT"; break;
                            case "DATE": case "TIMESTAMP":
                                if (nx != null && nx.K == K.Str) { o = "ORA_FN('TO_DATE','" + nx.S + "')"; i++; }
                                break;
                            case "SYS_CONTEXT": case "USERENV":
                                if (call)
                                {
                                    int e = Match(t, i + 1);
                                    List<List<Tok>> a = Split(t, i + 2, e);
                                    StringBuilder p = new StringBuilder("(SELECT VALUE FROM SESSION_CTX WHERE NAMESPACE = UPPER(");
                                    List<Tok> ns = u == "USERENV" ? new List<Tok> { new Tok(K.Str, "USERENV") } : a[0];
                                    Emit(s, ns, 0, ns.Count, p, bind, values, names, suffix);
                                    p.Append(") AND ATTRIBUTE = UPPER(");
                                    List<Tok> at = a[u == "USERENV" ? 0 : 1];
                                    Emit(s, at, 0, at.Count, p, bind, values, names, suffix);
                                    o = p.Append("))").ToString();
                                    i = e;
                                }
                                break;
                        }
                        if (o == null && call && Functions.Contains(u))
                        {
                            o = "ORA_FN('" + u + "'" + (i + 2 < to && t[i + 2].Is(")") ? "" : ",");
                            i++;
                        }
                    }
                }
                if (o == null)
                {
                    switch (x.K)
                    {
                        case K.QId: o = "\"" + x.S + "\""; break;
                        case K.Str: o = x.S.Length == 0 ? "NULL" : "'" + x.S.Replace("'", "''") + "'"; break;
                        case K.Bind:
                            int ord = names.IndexOf(x.S.ToUpperInvariant());
                            if (ord < 0) { names.Add(x.S.ToUpperInvariant()); ord = names.Count - 1; }
                            values.Add(Session.ToDb(bind(x.S, ord)));
                            o = "@p" + (values.Count - 1);
                            break;
                        case K.Op: o = x.S == "(+)" ? "" : x.S; break;
                        default: o = x.S; break;
                    }
                }
                if (prev != null && Space(prev, x)) sb.Append(' ');
                sb.Append(o);
                string sf;
                if (suffix.TryGetValue(i, out sf)) sb.Append(sf);
                prev = x;
            }
        }

        private static string Num(decimal d) { return d.ToString(CultureInfo.InvariantCulture); }

        private static int[] Depths(List<Tok> t)
        {
            int[] d = new int[t.Count + 1];
            int cur = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Is(")")) cur--;
                d[i] = cur;
                if (t[i].Is("(")) cur++;
            }
            d[t.Count] = 0;
            return d;
        }

        private static bool Ends(Tok x) { return x.Is("UNION") || x.Is("MINUS") || x.Is("INTERSECT") || x.Is("EXCEPT") || x.Is("ORDER") || x.Is("GROUP") || x.Is(";"); }

        // SELECT cols FROM tab [alias] [WHERE w] START WITH s CONNECT BY [NOCYCLE] PRIOR a = b  ->  a recursive CTE in the FROM clause.
        private static List<Tok> ConnectBy(List<Tok> t)
        {
            for (int guard = 0; guard < 8; guard++)
            {
                int ci = t.FindIndex(x => x.Is("CONNECT"));
                if (ci < 0 || ci + 1 >= t.Count || !t[ci + 1].Is("BY")) return t;
                int[] d = Depths(t);
                int lvl = d[ci];
                int si = -1;
                for (int i = ci; i >= 0 && d[i] >= lvl; i--) if (d[i] == lvl && t[i].Is("START")) { si = i; break; }
                if (si < 0) for (int i = ci; i < t.Count && d[i] >= lvl; i++) if (d[i] == lvl && t[i].Is("START")) { si = i; break; }
                int first = si >= 0 ? Math.Min(si, ci) : ci;
                int sel = -1, from = -1, where = -1;
                for (int i = first; i >= 0 && d[i] >= lvl; i--)
                {
                    if (d[i] != lvl) continue;
                    if (t[i].Is("WHERE") && where < 0) where = i;
                    if (t[i].Is("FROM") && from < 0) from = i;
                    if (t[i].Is("SELECT")) { sel = i; break; }
                }
                if (sel < 0 || from < 0) throw new OracleException(900, "invalid SQL statement");
                int end = first;
                while (end < t.Count && !(d[end] < lvl || d[end] == lvl && Ends(t[end]) && end > first)) end++;
                int connEnd = si > ci ? si : end, startEnd = si > ci ? end : ci;
                List<Tok> start = si >= 0 ? t.GetRange(si + 2, startEnd - si - 2) : Lex("1 = 1");
                List<Tok> conn = t.GetRange(ci + 2, connEnd - ci - 2);
                conn.RemoveAll(x => x.Is("NOCYCLE"));
                int eq = conn.FindIndex(x => x.Is("="));
                List<Tok> l = conn.GetRange(0, eq), r = conn.GetRange(eq + 1, conn.Count - eq - 1);
                bool priorLeft = l.Count > 0 && l[0].Is("PRIOR");
                string parent = (priorLeft ? l : r).Last(x => x.IsName).S, child = (priorLeft ? r : l).Last(x => x.IsName).S;
                int tabEnd = where > 0 ? where : first;
                List<Tok> tab = t.GetRange(from + 1, tabEnd - from - 1);
                string name = tab.Last(x => x.IsName).S, table = Text(tab.Count > 1 && tab[tab.Count - 2].IsName ? tab.GetRange(0, tab.Count - 1) : tab);
                if (tab.Count >= 2 && tab[tab.Count - 2].Is(".")) table = Text(tab);
                // Recursion stops at level 64 here and NOCYCLE is simply dropped, whereas Oracle
                // has no such depth cap and, without NOCYCLE, raises an error when the hierarchy
                // loops.
                string cte = string.Format("(WITH RECURSIVE CB__ AS (SELECT {0}.*, 1 AS LEVEL__ FROM {1} {0} WHERE {2} UNION ALL SELECT {0}.*, CB__.LEVEL__ + 1 FROM {1} {0} JOIN CB__ ON {0}.{3} = CB__.{4} WHERE CB__.LEVEL__ < 64) SELECT * FROM CB__) {0}",
                    name, table, Text(start), child, parent);
                List<Tok> n = new List<Tok>();
                n.AddRange(t.GetRange(0, from + 1));
                n.AddRange(Lex(cte));
                if (where > 0) n.AddRange(t.GetRange(where, first - where));
                n.AddRange(t.GetRange(end, t.Count - end));
                for (int i = 0; i < n.Count; i++) if (n[i].Is("LEVEL")) n[i] = new Tok(K.Id, "LEVEL__");
                t = n;
            }
            return t;
        }

        // WHERE ... ROWNUM <= n / < n / = 1  ->  LIMIT; ROWNUM elsewhere -> ROW_NUMBER() OVER ().
        private static List<Tok> Rownum(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("ROWNUM") || i > 0 && t[i - 1].Is(".")) continue;
                int n;
                if (i + 2 < t.Count && (t[i + 1].Is("<=") || t[i + 1].Is("<") || t[i + 1].Is("=")) && int.TryParse(t[i + 2].S, out n))
                {
                    // ROWNUM = n with n above 1 becomes LIMIT 1 here, whereas Oracle returns no
                    // rows for it, since no row can take ROWNUM 2 before a first row is kept.
                    int lim = t[i + 1].Is("<") ? n - 1 : t[i + 1].Is("=") ? Math.Min(n, 1) : n;
                    int[] d = Depths(t);
                    int e = i;
                    while (e < t.Count && !(d[e] < d[i] || d[e] == d[i] && e > i + 2 && (t[e].Is("UNION") || t[e].Is("MINUS") || t[e].Is("INTERSECT") || t[e].Is(";")))) e++;
                    t.Insert(e, new Tok(K.Num, lim.ToString()));
                    t.Insert(e, new Tok(K.Id, "LIMIT"));
                    t[i] = new Tok(K.Num, "1");
                    t[i + 1] = new Tok(K.Op, "=");
                    t[i + 2] = new Tok(K.Num, "1");
                }
                else
                {
                    t.RemoveAt(i);
                    t.InsertRange(i, Lex("ROW_NUMBER() OVER ()"));
                }
            }
            return t;
        }

        // Oracle-style names of the top-level select-list items (alias, column, or the expression text); null when a * is selected.
        public static string[] ItemNames(List<Tok> t)
        {
            List<List<Tok>> items = Items(t);
            if (items == null || items.Any(it => it.Count == 0 || it.Any(x => x.Is("*") && (it.Count == 1 || it[it.Count - 2].Is("."))))) return null;
            return items.Select(it =>
            {
                Tok last = it[it.Count - 1];
                bool alias = it.Count > 1 && last.IsName && (it[it.Count - 2].Is("AS") || it[it.Count - 2].K != K.Op || it[it.Count - 2].Is(")")) || it.Count == 1 && last.IsName || it.Count == 3 && it[1].Is(".") && last.IsName;
                return alias ? (last.K == K.QId ? last.S : last.S.ToUpperInvariant()) : Text(it).Replace(" ", "").ToUpperInvariant();
            }).ToArray();
        }

        private static List<List<Tok>> Items(List<Tok> t)
        {
            int sel = t.FindIndex(x => x.Is("SELECT"));
            if (sel < 0) return null;
            int d = 0, fr = t.Count;
            for (int i = sel + 1; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) d--;
                else if (d == 0 && (t[i].Is("FROM") || t[i].Is("INTO"))) { fr = i; break; }
            }
            int st = sel + 1;
            if (st < fr && (t[st].Is("DISTINCT") || t[st].Is("ALL") || t[st].Is("UNIQUE"))) st++;
            return Split(t, st, fr);
        }

        // Which top-level select-list items are dates by their form (SQLite keeps no type for expressions).
        public static bool[] DateItems(List<Tok> t)
        {
            List<List<Tok>> items = Items(t);
            if (items == null) return new bool[0];
            return items.Select(it => it.Count > 0 && (it[0].Is("SYSDATE") || it[0].Is("SYSTIMESTAMP") || it[0].Is("CURRENT_DATE") || it[0].Is("TO_DATE") || it[0].Is("TO_TIMESTAMP")
                || it[0].Is("ADD_MONTHS") || it[0].Is("LAST_DAY") || it[0].Is("DATE") || it[0].Is("TRUNC") && it.Count > 2 && (it[2].Is("SYSDATE") || it[2].Is("SYSTIMESTAMP")))).ToArray();
        }
    }

    // Oracle functions SQLite lacks, reached as ORA_FN('NAME', args...). Dates are OLE-automation day numbers (REAL).
    [SqliteFunction(Name = "ORA_FN", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal sealed class OraFn : SqliteFunction
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public override object Invoke(object[] a)
        {
            string f = (string)a[0];
            object x = a.Length > 1 ? a[1] : null;
            if (f != "DECODE" && f != "NVL2" && f != "CONCAT" && f != "SYS_GUID" && f != "SYSDATE" && f != "SYSTIMESTAMP" && (x == null || x is DBNull)) return null;
            switch (f)
            {
                case "SYSDATE": return Round(DateTime.Now).ToOADate();
                case "SYSTIMESTAMP": return DateTime.Now.ToOADate();
                case "TO_CHAR":
                    if (a.Length > 2 && IsDateFormat(Str(a[2]))) return FormatDate(DateTime.FromOADate(Dbl(x)), Str(a[2]));
                    if (x is string) return x;
                    // A number format model in the third argument is ignored here and the number
                    // is printed plainly, unlike Oracle, which formats it by that model.
                    return Dec(x).ToString(Inv);
                case "TO_DATE": case "TO_TIMESTAMP": return ParseDate(Str(x), a.Length > 2 ? Str(a[2]) : null).ToOADate();
                case "TO_NUMBER":
                    decimal dv;
                    // The format argument is ignored here, unlike Oracle, which reads the text by
                    // that model.
                    if (!decimal.TryParse(Str(x).Trim(), NumberStyles.Float, Inv, out dv)) throw new OracleException(1722, "invalid number");
                    return Db(dv);
                case "TRUNC":
                    // A second argument is always read as a date format here, so TRUNC(number,
                    // places) is not treated as Oracle treats it; units outside TruncDate's list,
                    // such as Q or IW, truncate to the day rather than to the quarter or week.
                    if (a.Length > 2) return TruncDate(DateTime.FromOADate(Dbl(x)), Str(a[2]).ToUpperInvariant()).ToOADate();
                    double v = Dbl(x);
                    return x is long ? x : (object)(v < 0 ? Math.Ceiling(v) : Math.Floor(v));
                case "DECODE":
                    for (int i = 2; i + 1 < a.Length; i += 2)
                        if (Same(x, a[i])) return a[i + 1];
                    return a.Length % 2 == 1 ? a[a.Length - 1] : null;
                case "NVL2": return x == null || x is DBNull ? a[3] : a[2];
                case "LPAD": case "RPAD":
                    {
                        string s = Str(x), p = a.Length > 3 ? Str(a[3]) : " ";
                        int n = (int)Dbl(a[2]);
                        if (s.Length >= n) return s.Substring(0, n);
                        StringBuilder sb = new StringBuilder();
                        while (sb.Length < n - s.Length) sb.Append(p);
                        string pad = sb.ToString().Substring(0, n - s.Length);
                        return f == "LPAD" ? pad + s : s + pad;
                    }
                case "INSTR":
                    {
                        string s = Str(x), p = Str(a[2]);
                        // A negative start, which Oracle reads as a backward search from the end
                        // of the string, is not treated that way here.
                        int start = a.Length > 3 ? (int)Dbl(a[3]) : 1, occ = a.Length > 4 ? (int)Dbl(a[4]) : 1, pos = start - 2;
                        for (int k = 0; k < occ; k++) { pos = s.IndexOf(p, pos + 1, StringComparison.Ordinal); if (pos < 0) return 0L; }
                        return (long)pos + 1;
                    }
                case "MOD": { double m = Dbl(a[2]); return m == 0 ? x : Db((decimal)(Dbl(x) - m * Math.Truncate(Dbl(x) / m))); }
                case "CEIL": return Db((decimal)Math.Ceiling(Dbl(x)));
                case "FLOOR": return Db((decimal)Math.Floor(Dbl(x)));
                case "POWER": return Math.Pow(Dbl(x), Dbl(a[2]));
                case "SQRT": return Math.Sqrt(Dbl(x));
                case "SIGN": return (long)Math.Sign(Dbl(x));
                case "INITCAP": return Inv.TextInfo.ToTitleCase(Str(x).ToLowerInvariant());
                // AddMonths only clamps to the month's length, so 28 Feb 2023 plus one month gives
                // 28 Mar here, while Oracle maps a last day of month to the last day of the result
                // month, 31 Mar.
                case "ADD_MONTHS": return DateTime.FromOADate(Dbl(x)).AddMonths((int)Dbl(a[2])).ToOADate();
                case "LAST_DAY": { DateTime dt = DateTime.FromOADate(Dbl(x)); return dt.AddDays(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day).ToOADate(); }
                // Time of day is ignored and month-end pairs are not made whole: 31 Mar against 28
                // Feb 2023 gives 1 + 3/31 here, while Oracle gives exactly 1.
                case "MONTHS_BETWEEN": { DateTime d1 = DateTime.FromOADate(Dbl(x)), d2 = DateTime.FromOADate(Dbl(a[2])); return (d1.Year - d2.Year) * 12 + d1.Month - d2.Month + (d1.Day - d2.Day) / 31.0; }
                case "CONCAT": return Str(x) + Str(a[2]);
                case "BITAND": return (long)Dbl(x) & (long)Dbl(a[2]);
                case "SYS_GUID": return Guid.NewGuid().ToByteArray();
                case "CHR": return ((char)(int)Dbl(x)).ToString();
                case "ASCII": { string s = Str(x); return s.Length > 0 ? (long)s[0] : (object)null; }
                case "LENGTHB": return (long)Encoding.UTF8.GetByteCount(Str(x));
                // Start and length count characters here, not bytes as in Oracle, and a negative
                // start is raised to 1, whereas Oracle counts it back from the end.
                case "SUBSTRB": { string s = Str(x); int st = Math.Max(1, (int)Dbl(a[2])) - 1; if (st >= s.Length) return null; int ln = a.Length > 3 ? Math.Min((int)Dbl(a[3]), s.Length - st) : s.Length - st; return s.Substring(st, ln); }
                // Only the i match option is honoured here; Oracle also accepts c, n, m and x.
                case "REGEXP_LIKE": return System.Text.RegularExpressions.Regex.IsMatch(Str(x), Str(a[2]), a.Length > 3 && Str(a[3]).Contains("i") ? System.Text.RegularExpressions.RegexOptions.IgnoreCase : 0) ? 1L : 0L;
                // The replacement uses .NET syntax, so back-references are written $1 rather than
                // Oracle's \1, and any position, occurrence or match arguments are ignored.
                case "REGEXP_REPLACE": return System.Text.RegularExpressions.Regex.Replace(Str(x), Str(a[2]), a.Length > 3 ? Str(a[3]) : "");
                // Position, occurrence, match and subexpression arguments are ignored; the first
                // .NET match is returned.
                case "REGEXP_SUBSTR": { var m = System.Text.RegularExpressions.Regex.Match(Str(x), Str(a[2])); return m.Success ? m.Value : null; }
            }
            throw new OracleException(904, "\"" + f + "\": invalid identifier");
        }

        private static DateTime Round(DateTime d) { return new DateTime(d.Ticks - d.Ticks % TimeSpan.TicksPerSecond); }
        internal static string Str(object o) { return o == null || o is DBNull ? "" : o is double ? ((double)o).ToString("R", Inv) : Convert.ToString(o, Inv); }
        private static double Dbl(object o) { return o is string ? double.Parse((string)o, Inv) : Convert.ToDouble(o, Inv); }
        private static decimal Dec(object o) { return o is double ? (decimal)(double)o : Convert.ToDecimal(o, Inv); }
        private static object Db(decimal d) { return d == Math.Truncate(d) && Math.Abs(d) < long.MaxValue ? (object)(long)d : (double)d; }

        private static bool Same(object a, object b)
        {
            bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
            if (na || nb) return na && nb;
            if (a is string || b is string) return Str(a) == Str(b);
            return Dbl(a) == Dbl(b);
        }

        private static bool IsDateFormat(string f)
        {
            string u = f.ToUpperInvariant();
            return u.Contains("YY") || u.Contains("MM") || u.Contains("DD") || u.Contains("HH") || u.Contains("MI") || u.Contains("SS") || u.Contains("MON") || u.Contains("DY") || u.Contains("RR");
        }

        private static DateTime TruncDate(DateTime d, string f)
        {
            switch (f)
            {
                case "YYYY": case "YEAR": case "Y": case "YY": return new DateTime(d.Year, 1, 1);
                case "MM": case "MON": case "MONTH": return new DateTime(d.Year, d.Month, 1);
                case "HH": case "HH24": return new DateTime(d.Year, d.Month, d.Day, d.Hour, 0, 0);
                case "MI": return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
                default: return d.Date;
            }
        }

        // Oracle date format -> .NET custom format.
        private static string NetFormat(string f, out bool upper)
        {
            StringBuilder sb = new StringBuilder();
            string u = f.ToUpperInvariant();
            upper = false;
            string[] map = { "YYYY", "yyyy", "RRRR", "yyyy", "HH24", "HH", "HH12", "hh", "MONTH", "MMMM", "FF3", "fff", "FF6", "ffffff", "FF", "ffffff", "MON", "MMM", "DAY", "dddd",
                "YY", "yy", "RR", "yy", "MM", "MM", "DD", "dd", "DY", "ddd", "HH", "hh", "MI", "mm", "SS", "ss", "AM", "tt", "PM", "tt" };
            for (int i = 0; i < f.Length;)
            {
                if (f[i] == '"') { int e = f.IndexOf('"', i + 1); if (e < 0) e = f.Length; sb.Append('\'').Append(f.Substring(i + 1, e - i - 1)).Append('\''); i = e + 1; continue; }
                bool hit = false;
                for (int k = 0; k < map.Length; k += 2)
                {
                    if (string.CompareOrdinal(u, i, map[k], 0, map[k].Length) != 0) continue;
                    // MONTH and DAY map to unpadded names, while Oracle pads them with blanks
                    // unless FM is given. FM itself is not recognized, so it comes out as literal
                    // letters. A lowercase element such as mon still gives a capitalized name,
                    // where Oracle gives lowercase.
                    if ((map[k] == "MON" || map[k] == "DY" || map[k] == "DAY" || map[k] == "MONTH") && char.IsUpper(f[i + 1])) upper = true;
                    sb.Append(map[k + 1]);
                    i += map[k].Length;
                    hit = true;
                    break;
                }
                if (hit) continue;
                sb.Append(char.IsLetter(f[i]) ? "'" + f[i] + "'" : f[i] == '\\' || f[i] == '%' ? "\\" + f[i] : f[i].ToString());
                i++;
            }
            return sb.ToString();
        }

        internal static string FormatDate(DateTime d, string f)
        {
            bool upper;
            string s = d.ToString(NetFormat(f, out upper), Inv);
            return upper ? s.ToUpperInvariant() : s;
        }

        internal static DateTime ParseDate(string s, string f)
        {
            bool upper;
            DateTime d;
            string[] fmts = f != null ? new[] { NetFormat(f, out upper) } : new[] { "dd-MMM-yy", "dd-MMM-yyyy", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd" };
            if (DateTime.TryParseExact(s.Trim(), fmts, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (f != null && DateTime.TryParseExact(s.Trim(), fmts[0].Replace("dd", "d").Replace("MM", "M").Replace("HH", "H").Replace("mm", "m").Replace("ss", "s"), Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new OracleException(1861, "literal does not match format string");
        }
    }
}
