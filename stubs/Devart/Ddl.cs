// Stand-in for the Oracle server's statement dispatcher: DDL (CREATE/DROP/ALTER), GRANT/REVOKE, ALTER SYSTEM/SESSION/USER, COMMIT.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Data.Oracle
{
    internal sealed partial class Session
    {
        /// <summary>
        /// Statements arrive as token lists and are carried out on SQLite tables that mirror
        /// Oracle's data dictionary; many clauses that Oracle acts on are accepted here with little
        /// or no effect.
        /// </summary>
        private static readonly Result Empty = new Result();

        private static bool IsPlsqlUnit(List<Tok> t)
        {
            int i = 1;
            if (i + 1 < t.Count && t[i].Is("OR") && t[i + 1].Is("REPLACE")) i += 2;
            if (i < t.Count && (t[i].Is("EDITIONABLE") || t[i].Is("NONEDITIONABLE"))) i++;
            return i < t.Count && (t[i].Is("PACKAGE") || t[i].Is("PROCEDURE") || t[i].Is("FUNCTION") || t[i].Is("TRIGGER") || t[i].Is("TYPE"));
        }

        public Result Run(List<Tok> t, IBinds b, string text)
        {
            string k = t[0].K == K.Op ? t[0].S : t[0].U;
            switch (k)
            {
                case "SELECT": case "WITH": case "(":
                    if (k == "SELECT" && !t.Any(x => x.Is("FROM"))) throw new OracleException(923, "FROM keyword not found where expected");
                    return Query(t, b);
                case "INSERT": case "UPDATE": case "DELETE": case "MERGE":
                    return new Result { Affected = Dml(t, b) };
                case "BEGIN": case "DECLARE":
                    new Plsql(this, b).Run(t);
                    return Empty;
                case "CALL":
                    List<Tok> call = t.GetRange(1, t.Count - 1);
                    call.Insert(0, new Tok(K.Id, "BEGIN"));
                    call.AddRange(Sql.Lex("; END;"));
                    new Plsql(this, b).Run(call);
                    return Empty;
                case "COMMIT": case "ROLLBACK":
                    // ROLLBACK TO a savepoint is ignored and SAVEPOINT records nothing, whereas
                    // Oracle undoes the work done after the named savepoint.
                    if (mTx != null && !(k == "ROLLBACK" && t.Count > 1 && t[1].Is("TO")))
                    {
                        if (k == "COMMIT") mTx.Commit(); else mTx.Rollback();
                        mTx = C.BeginTransaction();
                    }
                    return Empty;
                // These statements are accepted with no effect, unlike Oracle, which acts on each
                // of them.
                case "SAVEPOINT": case "LOCK": case "COMMENT": case "ANALYZE": case "AUDIT": case "NOAUDIT": case "SET": case "PURGE":
                    return Empty;
                case "TRUNCATE":
                    // TRUNCATE runs as a DELETE of every row, without the implicit commit Oracle's
                    // TRUNCATE performs as DDL.
                    return new Result { Affected = Dml(Sql.Lex("DELETE FROM " + Sql.Text(t.GetRange(2, Math.Min(t.Count - 2, t.Count > 3 && t[3].Is(".") ? 3 : 1)))), b) };
                case "CREATE": return Create(t, b, text);
                case "DROP": return Drop(t);
                case "ALTER": return Alter(t);
                case "GRANT": case "REVOKE": return Grant(t, k == "GRANT");
                case "EXEC": case "EXECUTE":
                    return Run(Sql.Lex("BEGIN " + Sql.Text(t.GetRange(1, t.Count - 1)) + "; END;"), b, text);
            }
            throw new OracleException(900, "invalid SQL statement");
        }

        // [owner.]name at t[i]; returns the name and moves i past it.
        private string Name(List<Tok> t, ref int i, out string owner)
        {
            owner = User;
            if (i >= t.Count || !t[i].IsName) throw new OracleException(903, "invalid table name");
            string n = t[i].U;
            if (i + 2 < t.Count && t[i + 1].Is(".") && t[i + 2].IsName) { owner = n; n = t[i + 2].U; i += 2; }
            i++;
            return n;
        }

        public string OwnerOf(string name, params string[] types)
        {
            return Str("SELECT OWNER FROM DBA_OBJECTS WHERE OBJECT_NAME = @p0 AND OBJECT_TYPE IN ('" + string.Join("','", types) + "') ORDER BY OWNER = @p1 DESC, OWNER = 'SYS' DESC", name, User);
        }

        public void AddObj(string owner, string name, string type, string tablespace = null)
        {
            Exec("DELETE FROM DBA_OBJECTS WHERE OWNER = @p0 AND OBJECT_NAME = @p1 AND OBJECT_TYPE = @p2", owner, name, type);
            Exec("INSERT INTO DBA_OBJECTS (OWNER, OBJECT_NAME, OBJECT_ID, DATA_OBJECT_ID, OBJECT_TYPE, CREATED, LAST_DDL_TIME, TIMESTAMP, STATUS, TEMPORARY, GENERATED, SECONDARY) " +
                "VALUES (@p0, @p1, (SELECT IFNULL(MAX(OBJECT_ID), 0) + 1 FROM DBA_OBJECTS), NULL, @p2, ORA_FN('SYSDATE'), ORA_FN('SYSDATE'), ORA_FN('TO_CHAR', ORA_FN('SYSDATE'), 'YYYY-MM-DD:HH24:MI:SS'), 'VALID', 'N', 'N', 'N')", owner, name, type);
            if (type == "TABLE")
                Exec("INSERT INTO DBA_TABLES (OWNER, TABLE_NAME, TABLESPACE_NAME, STATUS, TEMPORARY) VALUES (@p0, @p1, IFNULL(@p2, (SELECT DEFAULT_TABLESPACE FROM DBA_USERS WHERE USERNAME = @p0)), 'VALID', 'N')", owner, name, tablespace);
            if (name == "QUEST_BMF_CAPTURE_PROJECT" && type == "TABLE")
            {
                if (!Exists("SELECT 1 FROM DBA_OBJECTS WHERE OBJECT_NAME = 'QUEST_BMF_CAPTURE' AND OBJECT_TYPE = 'PACKAGE'")) AddObj(owner, "QUEST_BMF_CAPTURE", "PACKAGE");
                if (!Exists("SELECT 1 FROM DBA_OBJECTS WHERE OBJECT_NAME = 'QUEST_BMF_CAPTURE' AND OBJECT_TYPE = 'PACKAGE BODY'")) AddObj(owner, "QUEST_BMF_CAPTURE", "PACKAGE BODY");
            }
        }

        private void DropObj(string owner, string name, string type)
        {
            Exec("DELETE FROM DBA_OBJECTS WHERE OWNER = @p0 AND OBJECT_NAME = @p1 AND OBJECT_TYPE " + (type == "PACKAGE" ? "LIKE 'PACKAGE%'" : "= @p2"), owner, name, type);
            Exec("DELETE FROM DBA_TABLES WHERE OWNER = @p0 AND TABLE_NAME = @p1 AND @p2 = 'TABLE'", owner, name, type);
            Exec("DELETE FROM DBA_SOURCE WHERE OWNER = @p0 AND NAME = @p1 AND (TYPE = @p2 OR @p2 = 'PACKAGE')", owner, name, type);
            Exec("DELETE FROM DBA_TRIGGERS WHERE OWNER = @p0 AND TRIGGER_NAME = @p1 AND @p2 = 'TRIGGER'", owner, name, type);
            if (name == "QUEST_BMF_CAPTURE_PROJECT" && type == "TABLE") DropObj(owner, "QUEST_BMF_CAPTURE", "PACKAGE");
        }

        private void NeedAny(string owner, string priv)
        {
            if (owner != User) Need(priv.Replace("CREATE ", "CREATE ANY ").Replace("DROP ", "DROP ANY "));
        }

        private Result Create(List<Tok> t, IBinds b, string text)
        {
            int i = 1;
            bool replace = false, pub = false;
            if (t[i].Is("OR")) { replace = true; i += 2; }
            while (t[i].Is("GLOBAL") || t[i].Is("TEMPORARY") || t[i].Is("UNIQUE") || t[i].Is("BITMAP") || t[i].Is("FORCE") || t[i].Is("EDITIONABLE") || t[i].Is("NONEDITIONABLE")) i++;
            if (t[i].Is("PUBLIC")) { pub = true; i++; }
            string what = t[i++].U, owner, name;
            if (what == "PACKAGE" && t[i].Is("BODY")) { what = "PACKAGE BODY"; i++; }
            switch (what)
            {
                case "TABLE":
                    {
                        name = Name(t, ref i, out owner);
                        if (!SysDba) NeedAny(owner, "CREATE TABLE");
                        // Names are checked across every owner, so two schemas cannot both hold a
                        // table or view of one name, unlike Oracle, where such names need only be
                        // unique within a schema.
                        if (OwnerOf(name, "TABLE", "VIEW") != null) throw new OracleException(955, "name is already used by an existing object");
                        List<Tok> body = t.GetRange(i, t.Count - i);
                        int ts = body.FindIndex(x => x.Is("TABLESPACE"));
                        string tsName = ts >= 0 && ts + 1 < body.Count ? body[ts + 1].U : null;
                        if (tsName != null && !Exists("SELECT 1 FROM DBA_TABLESPACES WHERE TABLESPACE_NAME = @p0", tsName)) throw new OracleException(959, "tablespace '" + tsName + "' does not exist");
                        List<Tok> sql = Sql.Lex("CREATE TABLE \"" + name + "\"");
                        sql.AddRange(TableBody(body));
                        Dml(sql, b);
                        AddObj(owner, name, "TABLE", tsName);
                        return Empty;
                    }
                case "VIEW":
                    {
                        name = Name(t, ref i, out owner);
                        if (!SysDba) NeedAny(owner, "CREATE VIEW");
                        if (replace) { Exec("DROP VIEW IF EXISTS \"" + name + "\""); DropObj(owner, name, "VIEW"); }
                        int wr = t.FindIndex(x => x.Is("WITH") && t.IndexOf(x) + 1 < t.Count && (t[t.IndexOf(x) + 1].Is("READ") || t[t.IndexOf(x) + 1].Is("CHECK")));
                        List<Tok> sql = Sql.Lex("CREATE VIEW \"" + name + "\"");
                        sql.AddRange(t.GetRange(i, (wr > 0 ? wr : t.Count) - i));
                        Dml(sql, b);
                        AddObj(owner, name, "VIEW");
                        return Empty;
                    }
                case "INDEX":
                    {
                        name = Name(t, ref i, out owner);
                        int on = t.FindIndex(x => x.Is("ON")), close = Sql.Match(t, t.FindIndex(on, x => x.Is("(")));
                        List<Tok> sql = Sql.Lex("CREATE INDEX \"" + name + "\" ON");
                        // ASC and DESC are dropped, so descending indexes become ascending, and no
                        // privilege is checked for an index in another schema, unlike Oracle.
                        sql.AddRange(t.GetRange(on + 1, close - on).Where(x => !x.Is("ASC") && !x.Is("DESC")));
                        Dml(sql, b);
                        AddObj(owner, name, "INDEX");
                        return Empty;
                    }
                case "SEQUENCE":
                    {
                        name = Name(t, ref i, out owner);
                        if (!SysDba) NeedAny(owner, "CREATE SEQUENCE");
                        if (Exists("SELECT 1 FROM DBA_SEQUENCES WHERE SEQUENCE_NAME = @p0", name)) throw new OracleException(955, "name is already used by an existing object");
                        Func<string, decimal, decimal> opt = (key, def) => { int p = t.FindIndex(x => x.Is(key)); if (p < 0) return def; p += t[p + 1].Is("BY") || t[p + 1].Is("WITH") ? 2 : 1; return decimal.Parse((t[p].Is("-") ? "-" + t[p + 1].S : t[p].S)); };
                        // MAXVALUE, CYCLE, CACHE and ORDER are ignored and fixed values are stored
                        // instead, unlike Oracle, which honours them.
                        decimal inc = opt("INCREMENT", 1), start = opt("START", opt("MINVALUE", 1));
                        Exec("INSERT INTO DBA_SEQUENCES (SEQUENCE_OWNER, SEQUENCE_NAME, MIN_VALUE, MAX_VALUE, INCREMENT_BY, CYCLE_FLAG, ORDER_FLAG, CACHE_SIZE, LAST_NUMBER) VALUES (@p0, @p1, @p2, 1e28, @p3, 'N', 'N', 20, @p4)",
                            owner, name, opt("MINVALUE", 1), inc, start - inc);
                        AddObj(owner, name, "SEQUENCE");
                        return Empty;
                    }
                case "SYNONYM":
                    {
                        name = Name(t, ref i, out owner);
                        if (pub) owner = "PUBLIC";
                        Need(pub ? "CREATE PUBLIC SYNONYM" : owner == User ? "CREATE SYNONYM" : "CREATE ANY SYNONYM");
                        i++;
                        string towner, target = Name(t, ref i, out towner);
                        if (Exists("SELECT 1 FROM DBA_SYNONYMS WHERE OWNER = @p0 AND SYNONYM_NAME = @p1", owner, name))
                        {
                            if (!replace) throw new OracleException(955, "name is already used by an existing object");
                            DropSynonym(owner, name);
                        }
                        string tt = OwnerOf(target, "TABLE", "VIEW");
                        if (tt != null && target != name)
                        {
                            if (TableExists(name)) throw new OracleException(955, "name is already used by an existing object");
                            // A synonym for a table or view also becomes a SQLite view of the
                            // synonym's name, whereas an Oracle synonym is only an alias and
                            // creates no view.
                            Exec("CREATE VIEW \"" + name + "\" AS SELECT * FROM \"" + target + "\"");
                        }
                        Exec("INSERT INTO DBA_SYNONYMS (OWNER, SYNONYM_NAME, TABLE_OWNER, TABLE_NAME, DB_LINK) VALUES (@p0, @p1, @p2, @p3, NULL)", owner, name, towner, target);
                        AddObj(owner, name, "SYNONYM");
                        return Empty;
                    }
                case "DIRECTORY":
                    {
                        name = t[i++].U;
                        Need("CREATE ANY DIRECTORY");
                        if (!t[i].Is("AS") || t[i + 1].K != K.Str) throw new OracleException(905, "missing keyword");
                        if (Exists("SELECT 1 FROM DBA_DIRECTORIES WHERE DIRECTORY_NAME = @p0", name))
                        {
                            if (!replace) throw new OracleException(955, "name is already used by an existing object");
                            Exec("UPDATE DBA_DIRECTORIES SET DIRECTORY_PATH = @p1 WHERE DIRECTORY_NAME = @p0", name, t[i + 1].S);
                            return Empty;
                        }
                        Exec("INSERT INTO DBA_DIRECTORIES (OWNER, DIRECTORY_NAME, DIRECTORY_PATH) VALUES ('SYS', @p0, @p1)", name, t[i + 1].S);
                        AddObj("SYS", name, "DIRECTORY");
                        if (!SysDba) foreach (string p in new[] { "READ", "WRITE" }) Exec("INSERT INTO DBA_TAB_PRIVS VALUES (@p0, 'SYS', @p1, @p0, @p2, 'YES', 'NO')", User, name, p);
                        return Empty;
                    }
                case "USER":
                    {
                        name = t[i++].U;
                        Need("CREATE USER");
                        if (Exists("SELECT 1 FROM USER$ WHERE USERNAME = @p0", name) || Exists("SELECT 1 FROM DBA_ROLES WHERE ROLE = @p0", name)) throw new OracleException(1920, "user name '" + name + "' conflicts with another user or role name");
                        if (!t[i].Is("IDENTIFIED")) throw new OracleException(1938, "IDENTIFIED BY must be specified for CREATE USER");
                        Exec("INSERT INTO USER$ (USERNAME, PASSWORD) VALUES (@p0, @p1)", name, t[i + 2].S);
                        // New users get the fixed USERS and TEMP tablespaces rather than the
                        // database's default tablespaces.
                        Exec("INSERT INTO DBA_USERS (USERNAME, USER_ID, ACCOUNT_STATUS, DEFAULT_TABLESPACE, TEMPORARY_TABLESPACE, CREATED, PROFILE, INITIAL_RSRC_CONSUMER_GROUP, AUTHENTICATION_TYPE) " +
                            "VALUES (@p0, (SELECT MAX(USER_ID) + 1 FROM DBA_USERS), 'OPEN', 'USERS', 'TEMP', ORA_FN('SYSDATE'), 'DEFAULT', 'DEFAULT_CONSUMER_GROUP', 'PASSWORD')", name);
                        AlterUser(name, t, i + 3);
                        Db.LoadSchemas(C);
                        return Empty;
                    }
                case "ROLE":
                    name = t[i].U;
                    Need("CREATE ROLE");
                    if (Exists("SELECT 1 FROM DBA_ROLES WHERE ROLE = @p0", name) || Exists("SELECT 1 FROM USER$ WHERE USERNAME = @p0", name)) throw new OracleException(1921, "role name '" + name + "' conflicts with another user or role name");
                    Exec("INSERT INTO DBA_ROLES (ROLE, PASSWORD_REQUIRED, AUTHENTICATION_TYPE) VALUES (@p0, 'NO', 'NONE')", name);
                    if (!SysDba) Exec("INSERT INTO DBA_ROLE_PRIVS VALUES (@p0, @p1, 'YES', 'YES')", User, name);
                    return Empty;
                case "TABLESPACE":
                    Need("CREATE TABLESPACE");
                    // No datafile is created and the block size is fixed at 8192, whatever the
                    // statement specifies.
                    Exec("INSERT INTO DBA_TABLESPACES (TABLESPACE_NAME, BLOCK_SIZE, STATUS, CONTENTS, LOGGING, EXTENT_MANAGEMENT, SEGMENT_SPACE_MANAGEMENT) VALUES (@p0, 8192, 'ONLINE', 'PERMANENT', 'LOGGING', 'LOCAL', 'AUTO')", t[i].U);
                    return Empty;
                case "PACKAGE": case "PACKAGE BODY": case "PROCEDURE": case "FUNCTION": case "TRIGGER": case "TYPE":
                    {
                        if (what == "TYPE" && t[i].Is("BODY")) { what = "TYPE BODY"; i++; }
                        name = Name(t, ref i, out owner);
                        if (!SysDba) NeedAny(owner, what == "TRIGGER" ? "CREATE TRIGGER" : what.StartsWith("TYPE") ? "CREATE TYPE" : "CREATE PROCEDURE");
                        if (!replace && Exists("SELECT 1 FROM DBA_OBJECTS WHERE OWNER = @p0 AND OBJECT_NAME = @p1 AND OBJECT_TYPE = @p2", owner, name, what))
                            throw new OracleException(955, "name is already used by an existing object");
                        // Stored code is saved as source text without compiling, so errors go
                        // unreported and the object is always VALID, unlike Oracle, which compiles
                        // it and may mark it INVALID.
                        Exec("DELETE FROM DBA_SOURCE WHERE OWNER = @p0 AND NAME = @p1 AND TYPE = @p2", owner, name, what);
                        string src = text.Substring(text.IndexOf(t[1].Is("OR") ? t[3].S : t[1].S, StringComparison.OrdinalIgnoreCase));
                        string[] lines = src.Replace("\r", "").Split('\n');
                        for (int l = 0; l < lines.Length; l++) Exec("INSERT INTO DBA_SOURCE (OWNER, NAME, TYPE, LINE, TEXT) VALUES (@p0, @p1, @p2, @p3, @p4)", owner, name, what, l + 1, lines[l] + "\n");
                        AddObj(owner, name, what);
                        if (what == "TRIGGER")
                        {
                            int on = t.FindIndex(x => x.Is("ON"));
                            Exec("DELETE FROM DBA_TRIGGERS WHERE OWNER = @p0 AND TRIGGER_NAME = @p1", owner, name);
                            Exec("INSERT INTO DBA_TRIGGERS (OWNER, TRIGGER_NAME, TRIGGER_TYPE, TRIGGERING_EVENT, TABLE_OWNER, BASE_OBJECT_TYPE, TABLE_NAME, STATUS) VALUES (@p0, @p1, @p2, @p3, @p0, @p4, @p5, 'ENABLED')",
                                owner, name, t[i].U + " EVENT", on > i + 1 ? t[i + 1].U : null, on > 0 && t[on + 1].Is("DATABASE") ? "DATABASE" : "TABLE", on > 0 && !t[on + 1].Is("DATABASE") ? t[on + 1].U : null);
                        }
                        return Empty;
                    }
            }
            throw new OracleException(901, "invalid CREATE command");
        }

        // Oracle column types and storage clauses -> SQLite (DATE/TIMESTAMP columns are declared ODATE/OTIMESTAMP).
        private static List<Tok> TableBody(List<Tok> body)
        {
            List<Tok> r = new List<Tok>();
            if (body.Count == 0) throw new OracleException(906, "missing left parenthesis");
            int end = body[0].Is("(") ? Sql.Match(body, 0) : -1;
            int asAt = body.FindIndex(Math.Max(0, end), x => x.Is("AS"));
            for (int i = 0; i <= end; i++)
            {
                Tok x = body[i];
                if (x.Is("DATE")) { r.Add(new Tok(K.Id, "ODATE")); continue; }
                // TIMESTAMP WITH TIME ZONE and WITH LOCAL TIME ZONE both become plain OTIMESTAMP,
                // which loses the time zone that Oracle keeps.
                if (x.Is("TIMESTAMP"))
                {
                    r.Add(new Tok(K.Id, "OTIMESTAMP"));
                    if (body[i + 1].Is("(")) i = Sql.Match(body, i + 1);
                    while (body[i + 1].Is("WITH") || body[i + 1].Is("LOCAL") || body[i + 1].Is("TIME") || body[i + 1].Is("ZONE")) i++;
                    continue;
                }
                if (x.Is("RAW") || x.Is("LONG") && body[i + 1].Is("RAW")) { r.Add(new Tok(K.Id, "BLOB")); if (body[i + 1].Is("RAW")) i++; if (body[i + 1].Is("(")) i = Sql.Match(body, i + 1); continue; }
                if ((x.Is("BYTE") || x.Is("CHAR")) && i > 0 && body[i - 1].K == K.Num) continue;
                // Constraint states are dropped, so a constraint declared DISABLE or NOVALIDATE is
                // still enforced here, unlike Oracle.
                if (x.Is("ENABLE") || x.Is("DISABLE") || x.Is("VALIDATE") || x.Is("NOVALIDATE")) continue;
                if (x.Is("USING") && body[i + 1].Is("INDEX"))
                {
                    int d = 0;
                    for (i += 2; i < end; i++)
                    {
                        if (body[i].Is("(")) d++;
                        else if (body[i].Is(")")) { if (d == 0) break; d--; }
                        else if (d == 0 && body[i].Is(",")) break;
                    }
                    i--;
                    continue;
                }
                if (x.Is("DEFAULT") && body[i + 1].K == K.Id && !body[i + 1].Is("NULL"))
                {
                    r.Add(x);
                    r.Add(new Tok(K.Op, "("));
                    r.Add(body[++i]);
                    if (body[i + 1].Is("(")) { int m = Sql.Match(body, i + 1); r.AddRange(body.GetRange(i + 1, m - i)); i = m; }
                    r.Add(new Tok(K.Op, ")"));
                    continue;
                }
                r.Add(x);
            }
            if (asAt >= 0) r.AddRange(body.GetRange(asAt, body.Count - asAt));
            return r;
        }

        private void DropSynonym(string owner, string name)
        {
            object[] s = Rows("SELECT TABLE_NAME FROM DBA_SYNONYMS WHERE OWNER = @p0 AND SYNONYM_NAME = @p1", owner, name).FirstOrDefault();
            if (s == null) throw owner == "PUBLIC" ? new OracleException(1432, "public synonym to be dropped does not exist") : new OracleException(1434, "private synonym to be dropped does not exist");
            Exec("DELETE FROM DBA_SYNONYMS WHERE OWNER = @p0 AND SYNONYM_NAME = @p1", owner, name);
            DropObj(owner, name, "SYNONYM");
            if (Exists("SELECT 1 FROM sqlite_master WHERE type = 'view' AND name = @p0", name) && OwnerOf(name, "VIEW") == null) Exec("DROP VIEW \"" + name + "\"");
        }

        private Result Drop(List<Tok> t)
        {
            int i = 1;
            bool pub = t[i].Is("PUBLIC");
            if (pub) i++;
            string what = t[i++].U, owner, name;
            if ((what == "PACKAGE" || what == "TYPE") && t[i].Is("BODY")) { what += " BODY"; i++; }
            switch (what)
            {
                case "TABLE": case "VIEW": case "INDEX": case "SEQUENCE":
                    {
                        name = Name(t, ref i, out owner);
                        string real = what == "SEQUENCE" ? Str("SELECT SEQUENCE_OWNER FROM DBA_SEQUENCES WHERE SEQUENCE_NAME = @p0", name) : OwnerOf(name, what);
                        if (real == null) throw what == "SEQUENCE" ? new OracleException(2289, "sequence does not exist") : what == "INDEX" ? new OracleException(1418, "specified index does not exist") : new OracleException(942, "table or view does not exist");
                        if (!SysDba) NeedAny(real, "DROP " + what);
                        if (what == "SEQUENCE") Exec("DELETE FROM DBA_SEQUENCES WHERE SEQUENCE_NAME = @p0", name);
                        else Exec("DROP " + what + " \"" + name + "\"");
                        DropObj(real, name, what);
                        return Empty;
                    }
                case "SYNONYM":
                    name = Name(t, ref i, out owner);
                    if (pub) owner = "PUBLIC";
                    Need(pub ? "DROP PUBLIC SYNONYM" : owner == User ? "CREATE SYNONYM" : "DROP ANY SYNONYM");
                    DropSynonym(owner, name);
                    return Empty;
                case "DIRECTORY":
                    name = t[i].U;
                    Need("DROP ANY DIRECTORY");
                    if (Exec("DELETE FROM DBA_DIRECTORIES WHERE DIRECTORY_NAME = @p0", name) == 0) throw new OracleException(4043, "object " + name + " does not exist");
                    DropObj("SYS", name, "DIRECTORY");
                    Exec("DELETE FROM DBA_TAB_PRIVS WHERE OWNER = 'SYS' AND TABLE_NAME = @p0", name);
                    return Empty;
                case "USER":
                    name = t[i].U;
                    Need("DROP USER");
                    if (Exec("DELETE FROM USER$ WHERE USERNAME = @p0", name) == 0) throw new OracleException(1918, "user '" + name + "' does not exist");
                    foreach (string sql in new[] { "DELETE FROM DBA_USERS WHERE USERNAME = @p0", "DELETE FROM DBA_SYS_PRIVS WHERE GRANTEE = @p0", "DELETE FROM DBA_ROLE_PRIVS WHERE GRANTEE = @p0", "DELETE FROM DBA_TAB_PRIVS WHERE GRANTEE = @p0" })
                        Exec(sql, name);
                    // Objects the user owns are always dropped with it, unlike Oracle, which
                    // refuses with ORA-01922 unless CASCADE is given.
                    foreach (object[] o in Rows("SELECT OBJECT_NAME, OBJECT_TYPE FROM DBA_OBJECTS WHERE OWNER = @p0", name))
                    {
                        if ((string)o[1] == "TABLE" || (string)o[1] == "VIEW") Exec("DROP " + o[1] + " IF EXISTS \"" + o[0] + "\"");
                        DropObj(name, (string)o[0], (string)o[1]);
                    }
                    Db.LoadSchemas(C);
                    return Empty;
                case "ROLE":
                    name = t[i].U;
                    Need("DROP ANY ROLE");
                    if (Exec("DELETE FROM DBA_ROLES WHERE ROLE = @p0", name) == 0) throw new OracleException(1919, "role '" + name + "' does not exist");
                    Exec("DELETE FROM DBA_ROLE_PRIVS WHERE GRANTED_ROLE = @p0 OR GRANTEE = @p0", name);
                    Exec("DELETE FROM DBA_SYS_PRIVS WHERE GRANTEE = @p0", name);
                    Exec("DELETE FROM DBA_TAB_PRIVS WHERE GRANTEE = @p0", name);
                    return Empty;
                case "PACKAGE": case "PACKAGE BODY": case "PROCEDURE": case "FUNCTION": case "TRIGGER": case "TYPE": case "TYPE BODY":
                    name = Name(t, ref i, out owner);
                    if (!Exists("SELECT 1 FROM DBA_OBJECTS WHERE OWNER = @p0 AND OBJECT_NAME = @p1 AND OBJECT_TYPE = @p2", owner, name, what)) throw new OracleException(4043, "object " + name + " does not exist");
                    if (!SysDba) NeedAny(owner, what == "TRIGGER" ? "DROP TRIGGER" : "DROP PROCEDURE");
                    DropObj(owner, name, what);
                    return Empty;
                case "TABLESPACE":
                    Need("DROP TABLESPACE");
                    if (Exec("DELETE FROM DBA_TABLESPACES WHERE TABLESPACE_NAME = @p0", t[i].U) == 0) throw new OracleException(959, "tablespace '" + t[i].U + "' does not exist");
                    return Empty;
            }
            throw new OracleException(950, "invalid DROP option");
        }

        private Result Alter(List<Tok> t)
        {
            string what = t[1].U;
            if (what == "USER")
            {
                string name = t[2].U;
                if (!Exists("SELECT 1 FROM USER$ WHERE USERNAME = @p0", name)) throw new OracleException(1918, "user '" + name + "' does not exist");
                if (name != User || !t[3].Is("IDENTIFIED")) Need("ALTER USER");
                AlterUser(name, t, 3);
                return Empty;
            }
            if (what == "SYSTEM")
            {
                Need("ALTER SYSTEM");
                // Any parameter that has a row in V$PARAMETER is changed at once and SCOPE is
                // ignored, unlike Oracle, which rejects parameters that cannot be changed and
                // honours SCOPE.
                if (t[2].Is("SET"))
                {
                    List<Tok> rest = t.GetRange(3, t.Count - 3);
                    int stop = rest.FindIndex(x => x.Is("SCOPE") || x.Is("SID") || x.Is("COMMENT") || x.Is("DEFERRED") || x.Is("CONTAINER"));
                    if (stop >= 0) rest = rest.GetRange(0, stop);
                    string p = rest[0].S.ToLowerInvariant();
                    string v = string.Join(", ", Sql.Split(rest, 2, rest.Count).Select(x => x.Count == 1 && x[0].K == K.Str ? x[0].S : Sql.Text(x)));
                    if (Exec("UPDATE V$PARAMETER SET VALUE = @p1, DISPLAY_VALUE = @p1, ISDEFAULT = 'FALSE', ISMODIFIED = 'SYSTEM_MOD' WHERE NAME = @p0", p, v) == 0)
                        throw new OracleException(2065, "illegal option for ALTER SYSTEM");
                    if (p == "diagnostic_dest")
                        foreach (string d in new[] { "user_dump_dest", "background_dump_dest" })
                            Exec("UPDATE V$PARAMETER SET VALUE = @p1, DISPLAY_VALUE = @p1 WHERE NAME = @p0", d, v.TrimEnd('/', '\\') + "/diag/rdbms/" + Db.Name.ToLowerInvariant() + "/" + Db.Name.ToLowerInvariant() + "/trace");
                }
                else if (t[2].Is("KILL"))
                {
                    string[] id = t[4].S.Split(',');
                    if (Exec("DELETE FROM SESSION$ WHERE SID = @p0 AND SERIAL# = @p1", long.Parse(id[0]), long.Parse(id[1])) == 0) throw new OracleException(30, "User session ID does not exist.");
                }
                return Empty;
            }
            if (what == "SESSION")
            {
                if (t[2].Is("SET"))
                    foreach (List<Tok> a in Sql.Split(t, 3, t.Count, "="))
                    {
                        string p = t[3].U;
                        if (p == "CONTAINER") throw new OracleException(2248, "invalid option for ALTER SESSION");
                        if (p == "SQL_TRACE" || p == "EVENTS")
                        {
                            Need("ALTER SESSION");
                            string v = t[5].S.ToUpperInvariant();
                            bool on = p == "SQL_TRACE" ? v == "TRUE" : v.Contains("10046") && !v.Contains("OFF");
                            Exec("UPDATE SESSION$ SET SQL_TRACE = @p1 WHERE SID = @p0", Sid, on ? "ENABLED" : "DISABLED");
                        }
                        if (p == "CURRENT_SCHEMA") Exec("UPDATE SESSION_CTX SET VALUE = @p0 WHERE ATTRIBUTE = 'CURRENT_SCHEMA'", t[5].U);
                        break;
                    }
                return Empty;
            }
            if (what == "TABLE")
            {
                int i = 2;
                string owner, name = Name(t, ref i, out owner);
                string real = OwnerOf(name, "TABLE");
                if (real == null) throw new OracleException(942, "table or view does not exist");
                if (!SysDba && real != User && !HasObj(real, name, "ALTER")) Need("ALTER ANY TABLE");
                if (t[i].Is("MOVE"))
                {
                    int ts = t.FindIndex(x => x.Is("TABLESPACE"));
                    if (ts > 0)
                    {
                        if (!Exists("SELECT 1 FROM DBA_TABLESPACES WHERE TABLESPACE_NAME = @p0", t[ts + 1].U)) throw new OracleException(959, "tablespace '" + t[ts + 1].U + "' does not exist");
                        Exec("UPDATE DBA_TABLES SET TABLESPACE_NAME = @p2 WHERE OWNER = @p0 AND TABLE_NAME = @p1", real, name, t[ts + 1].U);
                    }
                }
                else if (t[i].Is("ADD") && !t[i + 1].Is("CONSTRAINT") && !t[i + 1].Is("PRIMARY"))
                {
                    List<Tok> cols = t[i + 1].Is("(") ? t.GetRange(i + 2, Sql.Match(t, i + 1) - i - 2) : t.GetRange(i + 1, t.Count - i - 1);
                    foreach (List<Tok> c in Sql.Split(cols, 0, cols.Count))
                    {
                        List<Tok> body = new List<Tok> { new Tok(K.Op, "(") };
                        body.AddRange(c);
                        body.Add(new Tok(K.Op, ")"));
                        body = TableBody(body);
                        Exec("ALTER TABLE \"" + name + "\" ADD COLUMN " + Sql.Text(body.GetRange(1, body.Count - 2)));
                    }
                }
                else if (t[i].Is("RENAME") || t[i].Is("DROP") && t[i + 1].Is("COLUMN"))
                {
                    try { Exec("ALTER TABLE \"" + name + "\" " + Sql.Text(t.GetRange(i, t.Count - i))); }
                    catch (Exception e) { throw Map(e); }
                }
                // Clauses not handled above, such as MODIFY or ADD CONSTRAINT, return here having
                // changed nothing, unlike Oracle.
                return Empty;
            }
            // These ALTER forms are accepted with no effect.
            if (what == "INDEX" || what == "TRIGGER" || what == "PACKAGE" || what == "PROCEDURE" || what == "FUNCTION" || what == "VIEW" || what == "SEQUENCE" || what == "TABLESPACE" || what == "DATABASE" || what == "PROFILE")
                return Empty;
            throw new OracleException(940, "invalid ALTER command");
        }

        private void AlterUser(string name, List<Tok> t, int i)
        {
            for (; i < t.Count; i++)
            {
                if (t[i].Is("IDENTIFIED")) Exec("UPDATE USER$ SET PASSWORD = @p1 WHERE USERNAME = @p0", name, t[i += 2].S);
                else if (t[i].Is("ACCOUNT")) Exec("UPDATE DBA_USERS SET ACCOUNT_STATUS = @p1 WHERE USERNAME = @p0", name, t[++i].Is("LOCK") ? "LOCKED" : "OPEN");
                else if (t[i].Is("DEFAULT") && t[i + 1].Is("TABLESPACE")) Exec("UPDATE DBA_USERS SET DEFAULT_TABLESPACE = @p1 WHERE USERNAME = @p0", name, t[i += 2].U);
                else if (t[i].Is("TEMPORARY") && t[i + 1].Is("TABLESPACE")) Exec("UPDATE DBA_USERS SET TEMPORARY_TABLESPACE = @p1 WHERE USERNAME = @p0", name, t[i += 2].U);
                else if (t[i].Is("DEFAULT") && t[i + 1].Is("ROLE"))
                {
                    int e = t.FindIndex(i, x => x.Is("CONTAINER"));
                    List<string> roles = t.GetRange(i + 2, (e < 0 ? t.Count : e) - i - 2).Where(x => x.IsName).Select(x => x.U).ToList();
                    bool all = roles.Count > 0 && roles[0] == "ALL", none = roles.Count > 0 && roles[0] == "NONE";
                    List<string> except = all && roles.Count > 1 ? roles.Skip(2).ToList() : new List<string>();
                    if (!all && !none)
                        foreach (string r in roles)
                            if (!Exists("SELECT 1 FROM DBA_ROLE_PRIVS WHERE GRANTEE = @p0 AND GRANTED_ROLE = @p1", name, r))
                                throw new OracleException(1955, "DEFAULT ROLE '" + r + "' not granted to user");
                    foreach (object[] r in Rows("SELECT GRANTED_ROLE FROM DBA_ROLE_PRIVS WHERE GRANTEE = @p0", name))
                    {
                        string role = (string)r[0];
                        bool on = all ? !except.Contains(role) : !none && roles.Contains(role);
                        Exec("UPDATE DBA_ROLE_PRIVS SET DEFAULT_ROLE = @p2 WHERE GRANTEE = @p0 AND GRANTED_ROLE = @p1", name, role, on ? "YES" : "NO");
                    }
                    return;
                }
            }
        }

        private Result Grant(List<Tok> t, bool grant)
        {
            int on = t.FindIndex(x => x.Is("ON")), to = t.FindIndex(x => x.Is(grant ? "TO" : "FROM"));
            if (to < 0) throw new OracleException(grant ? 905 : 905, "missing keyword");
            int wi = t.FindIndex(to, x => x.Is("WITH") || x.Is("CONTAINER") || x.Is("IDENTIFIED"));
            bool admin = wi > 0 && t[wi].Is("WITH");
            List<string> privs = Sql.Split(t, 1, on > 0 ? on : to).Select(p => string.Join(" ", p.Select(x => x.U))).ToList();
            List<string> grantees = Sql.Split(t, to + 1, wi > 0 ? wi : t.Count).Select(p => p[0].U).ToList();
            foreach (string g in grantees)
                if (g != "PUBLIC" && !Exists("SELECT 1 FROM USER$ WHERE USERNAME = @p0", g) && !Exists("SELECT 1 FROM DBA_ROLES WHERE ROLE = @p0", g))
                    throw new OracleException(1917, "user or role '" + g + "' does not exist");
            if (on > 0)
            {
                int i = on + 1;
                string owner, name = Name(t, ref i, out owner);
                if (t[on + 1].Is("DIRECTORY")) { i = on + 2; name = Name(t, ref i, out owner); }
                if (t[on + 1].Is("DIRECTORY") || !(t[on + 2].Is("."))) owner = OwnerOf(name, "TABLE", "VIEW", "PACKAGE", "PROCEDURE", "FUNCTION", "SEQUENCE", "DIRECTORY", "TYPE") ?? owner;
                string type = Str("SELECT OBJECT_TYPE FROM DBA_OBJECTS WHERE OWNER = @p0 AND OBJECT_NAME = @p1 ORDER BY OBJECT_TYPE", owner, name);
                if (type == null) throw new OracleException(942, "table or view does not exist");
                if (!SysDba && owner != User && !Has("GRANT ANY OBJECT PRIVILEGE")) throw new OracleException(1031, "insufficient privileges");
                if (privs.Count == 1 && privs[0].StartsWith("ALL"))
                    privs = type.StartsWith("PACKAGE") || type == "PROCEDURE" || type == "FUNCTION" || type == "TYPE" ? new List<string> { "EXECUTE", "DEBUG" }
                        : type == "DIRECTORY" ? new List<string> { "READ", "WRITE", "EXECUTE" } : type == "SEQUENCE" ? new List<string> { "ALTER", "SELECT" }
                        : new List<string> { "ALTER", "DELETE", "INDEX", "INSERT", "SELECT", "UPDATE", "REFERENCES", "ON COMMIT REFRESH", "QUERY REWRITE", "DEBUG", "FLASHBACK" };
                foreach (string g in grantees)
                    foreach (string p in privs)
                    {
                        // Revoking an object privilege that was never granted succeeds silently
                        // here, unlike Oracle, which raises ORA-01927.
                        Exec("DELETE FROM DBA_TAB_PRIVS WHERE GRANTEE = @p0 AND OWNER = @p1 AND TABLE_NAME = @p2 AND PRIVILEGE = @p3", g, owner, name, p);
                        if (grant) Exec("INSERT INTO DBA_TAB_PRIVS (GRANTEE, OWNER, TABLE_NAME, GRANTOR, PRIVILEGE, GRANTABLE, HIERARCHY) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 'NO')", g, owner, name, User, p, admin ? "YES" : "NO");
                    }
                return Empty;
            }
            if (privs.Count == 1 && privs[0] == "ALL PRIVILEGES") privs = Rows("SELECT NAME FROM SYSTEM_PRIVILEGE_MAP").Select(r => (string)r[0]).ToList();
            foreach (string p in privs)
            {
                bool role = Exists("SELECT 1 FROM DBA_ROLES WHERE ROLE = @p0", p);
                if (!role && !Exists("SELECT 1 FROM SYSTEM_PRIVILEGE_MAP WHERE NAME = @p0", p)) throw new OracleException(990, "missing or invalid privilege");
                if (role && !Has("GRANT ANY ROLE") && !Exists("SELECT 1 FROM DBA_ROLE_PRIVS WHERE GRANTEE = @p0 AND GRANTED_ROLE = @p1 AND ADMIN_OPTION = 'YES'", User, p)
                    || !role && !Has("GRANT ANY PRIVILEGE") && !Exists("SELECT 1 FROM DBA_SYS_PRIVS WHERE GRANTEE = @p0 AND PRIVILEGE = @p1 AND ADMIN_OPTION = 'YES'", User, p))
                    throw new OracleException(1031, "insufficient privileges");
                foreach (string g in grantees)
                {
                    string table = role ? "DBA_ROLE_PRIVS" : "DBA_SYS_PRIVS", col = role ? "GRANTED_ROLE" : "PRIVILEGE";
                    int n = Exec("DELETE FROM " + table + " WHERE GRANTEE = @p0 AND " + col + " = @p1", g, p);
                    if (!grant && n == 0) throw role ? new OracleException(1951, "ROLE '" + p + "' not granted to '" + g + "'") : new OracleException(1952, "system privileges not granted to '" + g + "'");
                    if (grant && role) Exec("INSERT INTO DBA_ROLE_PRIVS (GRANTEE, GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE) VALUES (@p0, @p1, @p2, 'YES')", g, p, admin ? "YES" : "NO");
                    else if (grant) Exec("INSERT INTO DBA_SYS_PRIVS (GRANTEE, PRIVILEGE, ADMIN_OPTION) VALUES (@p0, @p1, @p2)", g, p, admin ? "YES" : "NO");
                }
            }
            return Empty;
        }
    }
}
