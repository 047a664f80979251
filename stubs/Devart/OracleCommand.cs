// Stand-in for Devart dotConnect for Oracle commands (OracleCommand, OracleParameter(Collection), OracleDbType, OracleDataReader, OracleDataAdapter).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Devart.Data.Oracle
{
    public enum OracleDbType
    {
        Array, BFile, Blob, Boolean, Char, Clob, Cursor, Date, Double, Float, Integer, Int64, IntervalDS, IntervalYM,
        Long, LongRaw, NChar, NClob, Number, NVarChar, Object, Raw, Ref, RowId, Table, TimeStamp, TimeStampLTZ, TimeStampTZ, VarChar, Xml
    }

    public class OracleCommand : Devart.Data.DbCommandBase, ICloneable
    {
        private OracleConnection mConn;
        private readonly OracleParameterCollection mParams = new OracleParameterCollection();

        public OracleCommand() { CommandTimeout = 30; CommandType = CommandType.Text; }
        public OracleCommand(string commandText) : this() { CommandText = commandText; }
        public OracleCommand(string commandText, OracleConnection connection) : this(commandText) { mConn = connection; }
        /// <summary>
        /// The transaction argument is ignored and Transaction below always reads the connection's
        /// open transaction, with a setter that discards the value, unlike a provider command,
        /// which keeps the transaction it is given.
        /// </summary>
        public OracleCommand(string commandText, OracleConnection connection, OracleTransaction transaction) : this(commandText, connection) { }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OracleConnection Connection { get { return mConn; } set { mConn = value; } }
        protected override DbConnection DbConnection { get { return mConn; } set { mConn = (OracleConnection)value; } }
        public new OracleParameterCollection Parameters { get { return mParams; } }
        protected override DbParameterCollection DbParameterCollection { get { return mParams; } }
        public new OracleTransaction Transaction { get { return mConn != null ? mConn.Tx : null; } set { } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { } }

        /// <summary>
        /// Cancel and Prepare do nothing in this stub, so nothing is prepared on the server and a
        /// running command cannot be stopped, whereas dotConnect sends both requests to Oracle.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        public new OracleParameter CreateParameter() { return new OracleParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        private Result Run()
        {
            if (mConn == null) throw new InvalidOperationException("Connection property has not been initialized.");
            if (string.IsNullOrEmpty(CommandText)) throw new InvalidOperationException("CommandText property has not been initialized.");
            return mConn.Session.Execute(CommandText, mParams, CommandType == CommandType.StoredProcedure);
        }

        public override int ExecuteNonQuery() { return Run().Affected; }

        public override object ExecuteScalar()
        {
            Result r = Run();
            return r.Rows != null && r.Rows.Count > 0 && r.Names.Length > 0 ? r.Rows[0][0] : null;
        }

        public new OracleDataReader ExecuteReader() { return new OracleDataReader(Run()); }
        /// <summary>
        /// The behavior flags are ignored, so CloseConnection, SingleRow or SchemaOnly change
        /// nothing here, unlike dotConnect, which honors them (CloseConnection closes the
        /// connection when the reader is closed).
        /// </summary>
        public new OracleDataReader ExecuteReader(CommandBehavior behavior) { return ExecuteReader(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(); }

        public object Clone()
        {
            OracleCommand c = new OracleCommand(CommandText, mConn) { CommandType = CommandType, CommandTimeout = CommandTimeout };
            foreach (OracleParameter p in mParams) c.Parameters.Add(p.Clone());
            return c;
        }
    }

    public class OracleParameter : DbParameter, ICloneable
    {
        private OracleDbType mType = OracleDbType.VarChar;
        private bool mTypeSet;
        private string mName = "";

        public OracleParameter() { Direction = ParameterDirection.Input; SourceVersion = DataRowVersion.Current; }
        public OracleParameter(string name, object value) : this() { ParameterName = name; Value = value; }
        public OracleParameter(string name, OracleDbType type) : this() { ParameterName = name; OracleDbType = type; }
        public OracleParameter(string name, OracleDbType type, int size) : this(name, type) { Size = size; }
        public OracleParameter(string name, OracleDbType type, object value, ParameterDirection direction) : this(name, type) { Value = value; Direction = direction; }

        public OracleDbType OracleDbType { get { return mType; } set { mType = value; mTypeSet = true; } }
        internal bool TypeSet { get { return mTypeSet; } }

        public override DbType DbType
        {
            get
            {
                switch (mType)
                {
                    case OracleDbType.Date: case OracleDbType.TimeStamp: return DbType.DateTime;
                    case OracleDbType.Number: case OracleDbType.Double: case OracleDbType.Float: return DbType.Decimal;
                    case OracleDbType.Integer: return DbType.Int32;
                    case OracleDbType.Int64: return DbType.Int64;
                    case OracleDbType.Blob: case OracleDbType.Raw: case OracleDbType.LongRaw: return DbType.Binary;
                    default: return DbType.String;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Date: case DbType.DateTime: OracleDbType = OracleDbType.Date; break;
                    case DbType.Binary: OracleDbType = OracleDbType.Blob; break;
                    case DbType.Int16: case DbType.Int32: OracleDbType = OracleDbType.Integer; break;
                    case DbType.Int64: OracleDbType = OracleDbType.Int64; break;
                    case DbType.Decimal: case DbType.Double: case DbType.Single: OracleDbType = OracleDbType.Number; break;
                    default: OracleDbType = OracleDbType.VarChar; break;
                }
            }
        }

        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return mName; } set { mName = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { mType = OracleDbType.VarChar; mTypeSet = false; }

        public OracleParameter Clone()
        {
            return new OracleParameter(mName, Value) { mType = mType, mTypeSet = mTypeSet, Direction = Direction, Size = Size };
        }

        object ICloneable.Clone() { return Clone(); }
    }

    public class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> mList = new List<OracleParameter>();

        public new OracleParameter this[int index] { get { return mList[index]; } set { mList[index] = value; } }
        public new OracleParameter this[string name] { get { return mList[IndexOf(name)]; } set { mList[IndexOf(name)] = value; } }

        public OracleParameter Add(OracleParameter p) { mList.Add(p); return p; }
        public OracleParameter Add(string name, OracleDbType type) { return Add(new OracleParameter(name, type)); }
        public OracleParameter Add(string name, OracleDbType type, int size) { return Add(new OracleParameter(name, type, size)); }
        public OracleParameter Add(string name, object value) { return Add(new OracleParameter(name, value)); }
        public OracleParameter AddWithValue(string name, object value) { return Add(new OracleParameter(name, value)); }

        // As in dotConnect, only an OracleParameter is taken; any other value throws InvalidCastException.
        public override int Add(object value)
        {
            mList.Add((OracleParameter)value);
            return mList.Count - 1;
        }

        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { mList.Clear(); }
        public override bool Contains(object value) { return mList.Contains(value as OracleParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)mList).CopyTo(array, index); }
        public override int Count { get { return mList.Count; } }
        public override IEnumerator GetEnumerator() { return mList.GetEnumerator(); }
        public override int IndexOf(object value) { return mList.IndexOf(value as OracleParameter); }

        public override int IndexOf(string name)
        {
            string n = Norm(name);
            return mList.FindIndex(p => Norm(p.ParameterName) == n);
        }

        internal static string Norm(string name) { return (name ?? "").TrimStart(':', '@').ToUpperInvariant(); }

        public override void Insert(int index, object value) { mList.Insert(index, (OracleParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { mList.Remove((OracleParameter)value); }
        public override void RemoveAt(int index) { mList.RemoveAt(index); }
        public override void RemoveAt(string name) { mList.RemoveAt(IndexOf(name)); }
        public override object SyncRoot { get { return mList; } }
        protected override DbParameter GetParameter(int index) { return mList[index]; }
        protected override DbParameter GetParameter(string name) { return this[name]; }
        protected override void SetParameter(int index, DbParameter value) { mList[index] = (OracleParameter)value; }
        protected override void SetParameter(string name, DbParameter value) { this[name] = (OracleParameter)value; }
    }

    // The whole result is fetched when the command runs (the server stand-in holds no cursor open).
    public class OracleDataReader : DbDataReader
    {
        private readonly Result mR;
        private int mRow = -1;
        private bool mClosed;

        internal OracleDataReader(Result r) { mR = r; }

        private object[] Cur
        {
            get
            {
                if (mRow < 0 || mR.Rows == null || mRow >= mR.Rows.Count) throw new InvalidOperationException("No current row.");
                return mR.Rows[mRow];
            }
        }

        public override bool Read() { return mR.Rows != null && ++mRow < mR.Rows.Count; }
        /// <summary>
        /// NextResult always gives false here, so a command that returns several result sets yields
        /// only the first, unlike dotConnect, which moves on to the next one.
        /// </summary>
        public override bool NextResult() { return false; }
        public override int FieldCount { get { return mR.Names != null ? mR.Names.Length : 0; } }
        public override bool HasRows { get { return mR.Rows != null && mR.Rows.Count > 0; } }
        public override bool IsClosed { get { return mClosed; } }
        public override int RecordsAffected { get { return mR.Affected; } }
        public override int Depth { get { return 0; } }
        /// <summary>
        /// Close only sets a flag, and Read and the getters keep working afterwards, whereas a
        /// closed provider reader throws InvalidOperationException.
        /// </summary>
        public override void Close() { mClosed = true; }
        public override string GetName(int i) { return mR.Names[i]; }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
                if (string.Equals(mR.Names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override Type GetFieldType(int i) { return mR.Types[i]; }

        public override string GetDataTypeName(int i)
        {
            Type t = mR.Types[i];
            // Only three field types get their own name here, so a CLOB column is named VARCHAR2,
            // unlike dotConnect, which gives the server's type name.
            return t == typeof(DateTime) ? "DATE" : t == typeof(decimal) ? "NUMBER" : t == typeof(byte[]) ? "BLOB" : "VARCHAR2";
        }

        public override object GetValue(int i) { return Cur[i]; }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            Array.Copy(Cur, values, n);
            return n;
        }

        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool IsDBNull(int i) { return Cur[i] == DBNull.Value; }
        public override bool GetBoolean(int i) { return Convert.ToBoolean(Cur[i]); }
        public override byte GetByte(int i) { return Convert.ToByte(Cur[i]); }
        public override char GetChar(int i) { return Convert.ToChar(Cur[i]); }
        public override DateTime GetDateTime(int i) { return Convert.ToDateTime(Cur[i]); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(Cur[i]); }
        public override double GetDouble(int i) { return Convert.ToDouble(Cur[i]); }
        public override float GetFloat(int i) { return Convert.ToSingle(Cur[i]); }
        public override Guid GetGuid(int i) { return new Guid(GetString(i)); }
        public override short GetInt16(int i) { return Convert.ToInt16(Cur[i]); }
        public override int GetInt32(int i) { return Convert.ToInt32(Cur[i]); }
        public override long GetInt64(int i) { return Convert.ToInt64(Cur[i]); }
        public override string GetString(int i) { return Convert.ToString(Cur[i]); }

        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = (byte[])Cur[i];
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - offset));
            Array.Copy(b, offset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(i);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - offset));
            s.CopyTo((int)offset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this, false); }

        public override DataTable GetSchemaTable()
        {
            DataTable t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            t.Columns.Add("IsKey", typeof(bool));
            t.Columns.Add("IsUnique", typeof(bool));
            t.Columns.Add("IsAutoIncrement", typeof(bool));
            t.Columns.Add("IsReadOnly", typeof(bool));
            t.Columns.Add("BaseColumnName", typeof(string));
            for (int i = 0; i < FieldCount; i++)
                t.Rows.Add(mR.Names[i], i, -1, mR.Types[i], true, false, false, false, true, mR.Names[i]);
            return t;
        }
    }

    public class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter() { }
        public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
        public OracleDataAdapter(string selectCommandText, OracleConnection connection) { SelectCommand = new OracleCommand(selectCommandText, connection); }
        public new OracleCommand SelectCommand { get { return (OracleCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
    }
}
