// Stand-in for the Oracle server's PL/SQL engine: anonymous blocks (DECLARE, :=, IF/ELSIF/ELSE, LOOP/WHILE/FOR, EXIT, EXECUTE IMMEDIATE
// [INTO][USING], SELECT INTO, DML, procedure calls with named/positional/OUT arguments, EXCEPTION WHEN, RAISE). Expressions run as SQL.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Data.Oracle
{
    internal sealed class Args
    {
        public readonly List<string> Names = new List<string>();
        public readonly List<Func<object>> Values = new List<Func<object>>();
        public readonly List<Action<object>> Outs = new List<Action<object>>();
        public Action<object> Return;

        private int Find(int pos, string name)
        {
            int i = Names.FindIndex(n => n != null && n == name);
            return i >= 0 ? i : pos < Names.Count && Names[pos] == null ? pos : -1;
        }


        public object this[int pos, string name]
        {
            get { int i = Find(pos, name); object v = i < 0 ? null : Values[i](); return v is DBNull ? null : v; }
        }

        public string S(int pos, string name) { object v = this[pos, name]; return v == null ? null : OraFn.Str(v); }
        public void Out(int pos, string name, object v) { int i = Find(pos, name); if (i >= 0 && Outs[i] != null) Outs[i](v); }
    }

    internal sealed class Plsql : IBinds
    {
        private abstract class Node { public Tok At; }
        private sealed class St : Node { public List<Tok> T; }
        private sealed class Blk : Node { public List<List<Tok>> Decls = new List<List<Tok>>(); public List<Node> Body; public List<KeyValuePair<List<string>, List<Node>>> Handlers = new List<KeyValuePair<List<string>, List<Node>>>(); }
        private sealed class IfN : Node { public List<List<Tok>> Conds = new List<List<Tok>>(); public List<List<Node>> Bodies = new List<List<Node>>(); public List<Node> Else; }
        private sealed class LoopN : Node { public string Kind, Var; public List<Tok> Head; public List<Node> Body; }
        private sealed class ExitEx : Exception { }
        private sealed class ReturnEx : Exception { }

        private readonly Session S;
        private readonly IBinds B;
        private readonly List<Dictionary<string, object>> mScopes = new List<Dictionary<string, object>>();
        private readonly Dictionary<string, int> mExc = new Dictionary<string, int>();
        private readonly Dictionary<string, List<Tok>> mCursors = new Dictionary<string, List<Tok>>();
        private readonly Dictionary<string, object> mTemp = new Dictionary<string, object>();
        private List<string> mBindNames = new List<string>();
        private OracleException mCurrent;

        public Plsql(Session s, IBinds b) { S = s; B = b; }

        public static OracleException Pls(Tok at, string text)
        {
            string pos = string.Format("ORA-06550: line {0}, column {1}:\n", at != null ? at.Line : 1, at != null ? at.Col : 1);
            return new OracleException(6550, pos + text + "\n" + pos + "PL/SQL: Statement ignored");
        }

        public void Run(List<Tok> t)
        {
            mBindNames = t.Where(x => x.K == K.Bind).Select(x => x.S.ToUpperInvariant()).Distinct().ToList();
            int i = 0;
            Blk b = ParseBlock(t, ref i);
            // An EXIT or RETURN that reaches the outermost block just ends the run, while Oracle
            // rejects an EXIT outside a loop at compile time (PLS-00376).
            try { ExecBlock(b); }
            catch (ReturnEx) { }
            catch (ExitEx) { }
        }

        // ---------- parsing ----------
        private static void Expect(List<Tok> t, ref int i, string w)
        {
            if (i >= t.Count || !t[i].Is(w)) throw Pls(i < t.Count ? t[i] : t.LastOrDefault(), "PLS-00103: Encountered the symbol \"" + (i < t.Count ? t[i].S : "end-of-file") + "\" when expecting \"" + w + "\"");
            i++;
        }

        private static List<Tok> Until(List<Tok> t, ref int i, Func<Tok, bool> stop)
        {
            int b = i, d = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) d--;
                else if (d == 0 && stop(t[i])) break;
            }
            return t.GetRange(b, i - b);
        }

        private Blk ParseBlock(List<Tok> t, ref int i)
        {
            Blk b = new Blk { At = t[i] };
            if (t[i].Is("DECLARE"))
                for (i++; i < t.Count && !t[i].Is("BEGIN");)
                {
                    b.Decls.Add(Until(t, ref i, x => x.Is(";")));
                    Expect(t, ref i, ";");
                }
            Expect(t, ref i, "BEGIN");
            b.Body = ParseList(t, ref i, "END", "EXCEPTION");
            if (t[i].Is("EXCEPTION"))
                for (i++; t[i].Is("WHEN");)
                {
                    i++;
                    List<string> names = Until(t, ref i, x => x.Is("THEN")).Where(x => x.IsName && !x.Is("OR")).Select(x => x.U).ToList();
                    Expect(t, ref i, "THEN");
                    b.Handlers.Add(new KeyValuePair<List<string>, List<Node>>(names, ParseList(t, ref i, "END", "WHEN")));
                }
            Expect(t, ref i, "END");
            if (i < t.Count && t[i].IsName) i++;
            if (i < t.Count && t[i].Is(";")) i++;
            return b;
        }

        private List<Node> ParseList(List<Tok> t, ref int i, params string[] stops)
        {
            List<Node> l = new List<Node>();
            while (true)
            {
                if (i >= t.Count) throw Pls(t.LastOrDefault(), "PLS-00103: Encountered the symbol \"end-of-file\"");
                Tok x = t[i];
                if (stops.Any(s => x.Is(s))) return l;
                // A <<label>> is dropped as its five tokens and never recorded, so it cannot be
                // the target of EXIT or GOTO as it can in Oracle.
                if (x.Is("<") && i + 1 < t.Count && t[i + 1].Is("<")) { i += 5; continue; }
                if (x.Is("BEGIN") || x.Is("DECLARE")) { l.Add(ParseBlock(t, ref i)); continue; }
                if (x.Is("IF"))
                {
                    IfN n = new IfN { At = x };
                    do
                    {
                        i++;
                        n.Conds.Add(Until(t, ref i, y => y.Is("THEN")));
                        Expect(t, ref i, "THEN");
                        n.Bodies.Add(ParseList(t, ref i, "ELSIF", "ELSE", "END"));
                    } while (t[i].Is("ELSIF"));
                    if (t[i].Is("ELSE")) { i++; n.Else = ParseList(t, ref i, "END"); }
                    Expect(t, ref i, "END");
                    Expect(t, ref i, "IF");
                    Expect(t, ref i, ";");
                    l.Add(n);
                    continue;
                }
                if (x.Is("LOOP") || x.Is("WHILE") || x.Is("FOR"))
                {
                    LoopN n = new LoopN { At = x, Kind = x.U };
                    i++;
                    if (n.Kind == "FOR") { n.Var = t[i].U; i += 2; }
                    n.Head = n.Kind == "LOOP" ? new List<Tok>() : Until(t, ref i, y => y.Is("LOOP"));
                    Expect(t, ref i, "LOOP");
                    n.Body = ParseList(t, ref i, "END");
                    Expect(t, ref i, "END");
                    Expect(t, ref i, "LOOP");
                    if (t[i].IsName) i++;
                    Expect(t, ref i, ";");
                    l.Add(n);
                    continue;
                }
                if (x.Is("CASE")) throw Pls(x, "PLS-00103: CASE statements are not supported by this server");
                St st = new St { At = x, T = Until(t, ref i, y => y.Is(";")) };
                Expect(t, ref i, ";");
                l.Add(st);
            }
        }

        // ---------- variables ----------
        private bool TryGet(string name, out object v)
        {
            for (int k = mScopes.Count - 1; k >= 0; k--)
                if (mScopes[k].TryGetValue(name, out v)) return true;
            v = null;
            return false;
        }

        private void Assign(List<Tok> target, object v)
        {
            if (target.Count == 1 && target[0].K == K.Bind) { B.Set(target[0].S, v); return; }
            string name = string.Join(".", target.Where(x => x.IsName).Select(x => x.U));
            for (int k = mScopes.Count - 1; k >= 0; k--)
                if (mScopes[k].ContainsKey(name)) { mScopes[k][name] = v; return; }
            throw Pls(target[0], "PLS-00201: identifier '" + name + "' must be declared");
        }

        object IBinds.Get(string name, int ordinal)
        {
            object v;
            if (mTemp.TryGetValue(name.ToUpperInvariant(), out v)) return v;
            return B.Get(name, mBindNames.IndexOf(name.ToUpperInvariant()));
        }

        void IBinds.Set(string name, object value) { B.Set(name, value); }

        // Variables (and :binds) in a statement become binds of the SQL sent to the database.
        private List<Tok> Subst(List<Tok> t)
        {
            List<Tok> r = new List<Tok>();
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i];
                object v;
                bool afterDot = i > 0 && t[i - 1].Is(".");
                if (x.K == K.Id && !afterDot && i + 2 < t.Count && t[i + 1].Is(".") && t[i + 2].IsName && TryGet(x.U + "." + t[i + 2].U, out v)) { r.Add(Temp(v)); i += 2; continue; }
                if (x.K == K.Id && !afterDot && !(i + 1 < t.Count && (t[i + 1].Is(".") || t[i + 1].Is("=>"))) && TryGet(x.U, out v)) { r.Add(Temp(v)); continue; }
                // TRUE and FALSE become the numbers 1 and 0 (Temp does the same for bool values),
                // so a BOOLEAN variable holds a number here, where Oracle keeps BOOLEAN apart from
                // NUMBER.
                if (x.K == K.Id && (x.Is("TRUE") || x.Is("FALSE"))) { r.Add(new Tok(K.Num, x.Is("TRUE") ? "1" : "0")); continue; }
                r.Add(x);
            }
            return r;
        }

        private Tok Temp(object v)
        {
            string n = "V__" + mTemp.Count;
            mTemp[n] = v is bool ? ((bool)v ? 1m : 0m) : v;
            return new Tok(K.Bind, n);
        }

        private object Eval(List<Tok> e)
        {
            if (e.Count == 1 && e[0].K == K.Str) return e[0].S.Length == 0 ? (object)DBNull.Value : e[0].S;
            if (e.Count == 1 && e[0].K == K.Num) return decimal.Parse(e[0].S, System.Globalization.CultureInfo.InvariantCulture);
            List<Tok> q = Sql.Lex("SELECT");
            q.AddRange(Subst(e));
            q.AddRange(Sql.Lex("FROM DUAL"));
            return S.Query(q, this).Rows[0][0];
        }

        private bool Cond(List<Tok> e)
        {
            List<Tok> q = Sql.Lex("SELECT CASE WHEN (");
            q.AddRange(Subst(e));
            q.AddRange(Sql.Lex(") THEN 1 ELSE 0 END FROM DUAL"));
            return Convert.ToInt32(S.Query(q, this).Rows[0][0]) == 1;
        }

        // ---------- execution ----------
        private void ExecBlock(Blk b)
        {
            mScopes.Add(new Dictionary<string, object>());
            try
            {
                foreach (List<Tok> d in b.Decls) Declare(d);
                try { ExecList(b.Body); }
                catch (OracleException e)
                {
                    foreach (KeyValuePair<List<string>, List<Node>> h in b.Handlers)
                        if (h.Key.Any(n => Catches(n, e)))
                        {
                            OracleException saved = mCurrent;
                            mCurrent = e;
                            mScopes.Add(new Dictionary<string, object> { { "SQLCODE", (decimal)(e.Code == 1403 ? 100 : -e.Code) }, { "SQLERRM", e.Message } });
                            try { ExecList(h.Value); }
                            finally { mScopes.RemoveAt(mScopes.Count - 1); mCurrent = saved; }
                            return;
                        }
                    throw;
                }
            }
            finally { mScopes.RemoveAt(mScopes.Count - 1); }
        }

        private bool Catches(string name, OracleException e)
        {
            int code;
            switch (name)
            {
                case "OTHERS": return true;
                case "NO_DATA_FOUND": return e.Code == 1403;
                case "TOO_MANY_ROWS": return e.Code == 1422;
                case "DUP_VAL_ON_INDEX": return e.Code == 1;
                case "ZERO_DIVIDE": return e.Code == 1476;
                case "INVALID_NUMBER": return e.Code == 1722;
                case "VALUE_ERROR": return e.Code == 6502;
            }
            return mExc.TryGetValue(name, out code) && code == e.Code;
        }

        private void Declare(List<Tok> d)
        {
            if (d.Count == 0) return;
            if (d[0].Is("PRAGMA"))
            {
                if (d.Count > 6 && d[1].Is("EXCEPTION_INIT")) mExc[d[3].U] = int.Parse(d[6].S);
                return;
            }
            // TYPE and SUBTYPE declarations are skipped, so a variable declared with such a type
            // is only an untyped slot, while Oracle enforces the declared type.
            if (d[0].Is("TYPE") || d[0].Is("SUBTYPE")) return;
            if (d[0].Is("CURSOR")) { mCursors[d[1].U] = d.GetRange(d.FindIndex(x => x.Is("IS")) + 1, d.Count - d.FindIndex(x => x.Is("IS")) - 1); return; }
            if (d[0].Is("PROCEDURE") || d[0].Is("FUNCTION")) throw Pls(d[0], "PLS-00103: local subprograms are not supported by this server");
            // Each user-defined exception takes the next code from 7510 up (7510 when mExc is
            // still empty), so SQLCODE in its handler reads -7510, where Oracle gives +1 for any
            // user-defined exception.
            if (d.Count > 1 && d[1].Is("EXCEPTION")) { mExc[d[0].U] = 6510 + mExc.Count + 1000; return; }
            int a = d.FindIndex(x => x.Is(":=") || x.Is("DEFAULT"));
            // The datatype, CONSTANT and NOT NULL are ignored, so any value can be stored later
            // and no size check raises VALUE_ERROR, as Oracle would for 1000 put into a NUMBER(3).
            mScopes[mScopes.Count - 1][d[0].U] = a > 0 ? Eval(d.GetRange(a + 1, d.Count - a - 1)) : DBNull.Value;
        }

        private void ExecList(List<Node> l) { foreach (Node n in l) Exec(n); }

        private void Exec(Node n)
        {
            if (n is Blk) { ExecBlock((Blk)n); return; }
            IfN f = n as IfN;
            if (f != null)
            {
                for (int k = 0; k < f.Conds.Count; k++)
                    if (Cond(f.Conds[k])) { ExecList(f.Bodies[k]); return; }
                if (f.Else != null) ExecList(f.Else);
                return;
            }
            LoopN lp = n as LoopN;
            if (lp != null) { Loop(lp); return; }
            Statement(((St)n).T);
        }

        private void Loop(LoopN n)
        {
            try
            {
                // A bare LOOP stops after 1,000,000 passes even without EXIT, whereas Oracle loops
                // until an EXIT or an error.
                if (n.Kind == "LOOP") for (int g = 0; g < 1000000; g++) ExecList(n.Body);
                else if (n.Kind == "WHILE") while (Cond(n.Head)) ExecList(n.Body);
                else
                {
                    int dots = n.Head.FindIndex(x => x.Is(".."));
                    mScopes.Add(new Dictionary<string, object>());
                    try
                    {
                        if (dots > 0)
                        {
                            bool rev = n.Head[0].Is("REVERSE");
                            int s = rev ? 1 : 0;
                            decimal lo = Convert.ToDecimal(Eval(n.Head.GetRange(s, dots - s))), hi = Convert.ToDecimal(Eval(n.Head.GetRange(dots + 1, n.Head.Count - dots - 1)));
                            // The bounds are not rounded, so 1..2.5 runs for 1 and 2, where Oracle
                            // rounds them to 1..3.
                            for (decimal v = rev ? hi : lo; rev ? v >= lo : v <= hi; v += rev ? -1 : 1) { mScopes[mScopes.Count - 1][n.Var] = v; ExecList(n.Body); }
                        }
                        else
                        {
                            List<Tok> q = n.Head[0].Is("(") ? n.Head.GetRange(1, n.Head.Count - 2) : mCursors.ContainsKey(n.Head[0].U) ? mCursors[n.Head[0].U] : null;
                            if (q == null) throw Pls(n.Head[0], "PLS-00201: identifier '" + n.Head[0].S + "' must be declared");
                            Result r = S.Query(Subst(q), this);
                            foreach (object[] row in r.Rows)
                            {
                                for (int c = 0; c < r.Names.Length; c++) mScopes[mScopes.Count - 1][n.Var + "." + r.Names[c]] = row[c];
                                ExecList(n.Body);
                            }
                        }
                    }
                    finally { mScopes.RemoveAt(mScopes.Count - 1); }
                }
            }
            catch (ExitEx) { }
        }

        private void Statement(List<Tok> t)
        {
            if (t.Count == 0) return;
            Tok x = t[0];
            if (x.Is("NULL")) return;
            if (x.Is("EXIT")) { if (t.Count == 1 || Cond(t.GetRange(2, t.Count - 2))) throw new ExitEx(); return; }
            if (x.Is("RETURN")) throw new ReturnEx();
            if (x.Is("RAISE"))
            {
                // Outside a handler a bare RAISE does nothing here, while Oracle rejects it at
                // compile time (PLS-00367).
                if (t.Count == 1) { if (mCurrent != null) throw mCurrent; return; }
                int code;
                string n = t[1].U;
                // Only four predefined names are known to RAISE here, so RAISE ZERO_DIVIDE or
                // INVALID_NUMBER ends in PLS-00201, though Oracle raises them.
                code = n == "NO_DATA_FOUND" ? 1403 : n == "TOO_MANY_ROWS" ? 1422 : n == "DUP_VAL_ON_INDEX" ? 1 : n == "VALUE_ERROR" ? 6502 : mExc.TryGetValue(n, out code) ? code : -1;
                if (code < 0) throw Pls(t[1], "PLS-00201: identifier '" + t[1].S + "' must be declared");
                throw new OracleException(code, code >= 7510 ? "ORA-06510: PL/SQL: unhandled user-defined exception" : new OracleException(code, n).Message);
            }
            if (x.Is("EXECUTE") && t.Count > 1 && t[1].Is("IMMEDIATE")) { Immediate(t); return; }
            if (x.Is("SELECT") || x.Is("WITH"))
            {
                int into = t.FindIndex(y => y.Is("INTO")), from = t.FindIndex(into, y => y.Is("FROM"));
                List<List<Tok>> targets = Sql.Split(t, into + 1, from);
                List<Tok> q = t.GetRange(0, into);
                q.AddRange(t.GetRange(from, t.Count - from));
                Into(S.Query(Subst(q), this), targets);
                return;
            }
            if (x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE") || x.Is("MERGE")) { S.Dml(Subst(t), this); return; }
            if (x.Is("COMMIT") || x.Is("ROLLBACK") || x.Is("SAVEPOINT") || x.Is("SET") || x.Is("LOCK")) { S.Run(t, this, null); return; }
            if (x.Is("OPEN") || x.Is("FETCH") || x.Is("CLOSE")) throw Pls(x, "PLS-00103: explicit cursors are not supported by this server");
            int asg = t.FindIndex(y => y.Is(":="));
            if (asg > 0)
            {
                List<Tok> rhs = t.GetRange(asg + 1, t.Count - asg - 1);
                object v = null;
                if (!IsBuiltinCall(rhs, out v)) v = Eval(rhs);
                Assign(t.GetRange(0, asg), v);
                return;
            }
            object dummy;
            if (!IsBuiltinCall(t, out dummy, true)) throw Pls(x, "PLS-00201: identifier '" + Sql.Text(t.TakeWhile(y => !y.Is("("))) + "' must be declared");
        }

        private void Into(Result r, List<List<Tok>> targets)
        {
            if (r.Rows.Count == 0) throw new OracleException(1403, "no data found");
            if (r.Rows.Count > 1) throw new OracleException(1422, "exact fetch returns more than requested number of rows");
            // Extra columns or targets are silently skipped, whereas Oracle rejects a SELECT INTO
            // whose list sizes differ.
            for (int k = 0; k < targets.Count && k < r.Names.Length; k++) Assign(targets[k], r.Rows[0][k]);
        }

        private void Immediate(List<Tok> t)
        {
            int into = t.FindIndex(y => y.Is("INTO")), using_ = t.FindIndex(y => y.Is("USING"));
            int end = into > 0 ? into : using_ > 0 ? using_ : t.Count;
            string sql = OraFn.Str(Eval(t.GetRange(2, end - 2))).Trim();
            List<List<Tok>> uses = using_ > 0 ? Sql.Split(t, using_ + 1, t.Count).Select(a => a.Where(y => !y.Is("IN") && !y.Is("OUT")).ToList()).ToList() : new List<List<Tok>>();
            List<object> vals = uses.Select(Eval).ToList();
            DynBinds db = new DynBinds { Vals = vals, Outs = uses, Owner = this };
            List<Tok> st = Sql.Lex(sql);
            if (st.Count > 0 && !st[0].Is("BEGIN") && !st[0].Is("DECLARE") && !(st[0].Is("CREATE") && st.Any(y => y.Is("PACKAGE") || y.Is("PROCEDURE") || y.Is("FUNCTION") || y.Is("TRIGGER"))))
                while (st.Count > 0 && st[st.Count - 1].Is(";")) st.RemoveAt(st.Count - 1);
            if (st.Count == 0) throw new OracleException(900, "invalid SQL statement");
            Result r = S.Run(st, db, sql);
            if (into > 0) Into(r, Sql.Split(t, into + 1, using_ > 0 ? using_ : t.Count));
        }

        private sealed class DynBinds : IBinds
        {
            public List<object> Vals;
            public List<List<Tok>> Outs;
            public Plsql Owner;
            private readonly List<string> mNames = new List<string>();

            private int Index(string name)
            {
                string n = name.ToUpperInvariant();
                int i = mNames.IndexOf(n);
                if (i < 0) { mNames.Add(n); i = mNames.Count - 1; }
                if (i >= Vals.Count) throw new OracleException(1008, "not all variables bound");
                return i;
            }

            public object Get(string name, int ordinal) { return Vals[Index(name)]; }
            public void Set(string name, object value) { Owner.Assign(Outs[Index(name)], value); }
        }

        // A call to a procedure of a package the server implements (Engine.cs). Returns false when the name is not one.
        private bool IsBuiltinCall(List<Tok> t, out object result, bool statement = false)
        {
            result = null;
            int p = t.FindIndex(y => y.Is("("));
            int nameEnd = p < 0 ? t.Count : p;
            if (p >= 0 && Sql.Match(t, p) != t.Count - 1) return false;
            if (nameEnd == 0 || t.Take(nameEnd).Any(y => !y.IsName && !y.Is("."))) return false;
            List<string> parts = t.Take(nameEnd).Where(y => y.IsName).Select(y => y.U).ToList();
            if (parts.Count == 3 || parts.Count == 2 && (parts[0] == "SYS" || parts[0] == "PUBLIC") && !Engine.Known(string.Join(".", parts))) parts.RemoveAt(0);
            string name = string.Join(".", parts);
            if (!Engine.Known(name))
            {
                if (!statement) return false;
                if (name == "RAISE_APPLICATION_ERROR")
                {
                    List<List<Tok>> ra = Sql.Split(t, p + 1, t.Count - 1);
                    int code = -Convert.ToInt32(Eval(ra[0]));
                    // Any code is accepted here, while Oracle allows only -20000 to -20999 and
                    // raises ORA-21000 otherwise.
                    throw new OracleException(code, "ORA-" + code.ToString("00000") + ": " + OraFn.Str(Eval(ra[1])));
                }
                throw Pls(t[0], "PLS-00201: identifier '" + name + "' must be declared");
            }
            Args a = new Args();
            if (p >= 0)
                foreach (List<Tok> arg in Sql.Split(t, p + 1, t.Count - 1))
                {
                    List<Tok> e = arg;
                    string n = null;
                    if (arg.Count > 2 && arg[1].Is("=>")) { n = arg[0].U; e = arg.GetRange(2, arg.Count - 2); }
                    a.Names.Add(n);
                    List<Tok> ex = e;
                    object cached = null;
                    bool done = false;
                    a.Values.Add(() => { if (!done) { cached = Eval(ex); done = true; } return cached; });
                    bool target = ex.Count == 1 && (ex[0].K == K.Bind || ex[0].K == K.Id && !ex[0].Is("TRUE") && !ex[0].Is("FALSE") && !ex[0].Is("NULL"));
                    a.Outs.Add(target ? (Action<object>)(v => Assign(ex, v)) : null);
                }
            result = Engine.Call(S, name, a, t[0]);
            return true;
        }
    }
}
