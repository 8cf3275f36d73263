// Stand-in for SQL Server, which can't be had here: a small ADO.NET provider over SQLite (Debian Mono's
// Mono.Data.Sqlite) with a short shim for the T-SQL the program sends. Makes the database from db/schema.sql
// and db/seed.sql when the file is missing.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();
        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new StandInDataAdapter(); }
        /// <summary>
        /// SqlClientFactory gives an SqlParameter here, while this factory gives a SqliteParameter;
        /// and the next line gives a plain DbConnectionStringBuilder, not an
        /// SqlConnectionStringBuilder.
        /// </summary>
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
    }

    public sealed class StandInDataAdapter : DbDataAdapter { }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        string cs = string.Empty;

        public override string ConnectionString
        {
            get { return cs; }
            set
            {
                cs = value ?? string.Empty;
                var b = new DbConnectionStringBuilder { ConnectionString = cs };
                object ds;
                if (b.TryGetValue("Data Source", out ds) && ds.ToString() != ":memory:" && !Path.IsPathRooted(ds.ToString()))
                    b["Data Source"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ds.ToString());
                Inner.ConnectionString = b.ConnectionString;
            }
        }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel il) { return Inner.BeginTransaction(il); }
        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }

        /// <summary>
        /// SqlConnection.Open fails when the database does not exist; this one opens anyway and,
        /// for a missing file or ":memory:", runs db/schema.sql and db/seed.sql in one transaction,
        /// deleting the file if they fail.
        /// </summary>
        public override void Open()
        {
            var b = new DbConnectionStringBuilder { ConnectionString = Inner.ConnectionString };
            object ds;
            string file = b.TryGetValue("Data Source", out ds) ? ds.ToString() : ":memory:";
            bool make = file == ":memory:" || !File.Exists(file);
            Inner.Open();
            if (!make) return;
            try
            {
                using (var tr = Inner.BeginTransaction())
                {
                    foreach (var name in new[] { "schema.sql", "seed.sql" })
                    {
                        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", name);
                        if (!File.Exists(path)) continue;
                        using (var c = new SqliteCommand(Shim.Translate(File.ReadAllText(path)), Inner, tr)) c.ExecuteNonQuery();
                    }
                    tr.Commit();
                }
            }
            catch
            {
                Inner.Close();
                if (file != ":memory:") File.Delete(file);
                throw;
            }
        }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInCommand : DbCommand
    {
        readonly SqliteCommand inner = new SqliteCommand();
        StandInConnection conn;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection
        {
            get { return conn; }
            set { conn = (StandInConnection)value; inner.Connection = conn == null ? null : conn.Inner; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }
        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Prepare does nothing here; SqlCommand sends the statement to the server to be prepared.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        bool Ready()
        {
            inner.CommandText = Shim.Translate(CommandText ?? string.Empty);
            // DateTime parameters at midnight are sent as "yyyy-MM-dd" text rather than as
            // SqlClient's datetime values.
            foreach (SqliteParameter p in inner.Parameters)
                if (p.Value is DateTime && ((DateTime)p.Value).TimeOfDay == TimeSpan.Zero)
                {
                    p.Value = ((DateTime)p.Value).ToString("yyyy-MM-dd");
                    p.DbType = DbType.String;
                }
            return inner.CommandText.Trim(' ', ';', '\t', '\r', '\n').Length > 0;
        }
        /// <summary>
        /// An empty CommandText gives 0 here (null or an empty reader below); SqlCommand throws
        /// InvalidOperationException instead.
        /// </summary>
        public override int ExecuteNonQuery() { return Ready() ? inner.ExecuteNonQuery() : 0; }
        public override object ExecuteScalar() { return Ready() ? inner.ExecuteScalar() : null; }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Ready() ? (DbDataReader)inner.ExecuteReader(behavior) : new DataTable().CreateDataReader();
        }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }

    public static class Shim
    {
        static readonly Regex Literal = new Regex("'(?:[^']|'')*'");
        static readonly Regex Declare = new Regex(@"\bdeclare\s+@[^;]*(;|$)", RegexOptions.IgnoreCase);
        // "JOIN a INNER JOIN b ON x = y ON ..." -> "JOIN (a INNER JOIN b ON x = y) ON ..."
        static readonly Regex Nested = new Regex(@"\bJOIN\s+(\w+\s+INNER\s+JOIN\s+\w+\s+ON\s+[\w.\[\]]+\s*=\s*[\w.\[\]]+)\s+ON\b", RegexOptions.IgnoreCase);

        public static string Translate(string sql)
        {
            var sb = new System.Text.StringBuilder();
            int at = 0;
            foreach (Match m in Literal.Matches(sql))
            {
                sb.Append(Code(sql.Substring(at, m.Index - at), at > 0, true)).Append(m.Value);
                at = m.Index + m.Length;
            }
            return sb.Append(Code(sql.Substring(at), at > 0, false)).ToString();
        }

        static string Code(string s, bool afterLiteral, bool beforeLiteral)
        {
            // DECLARE statements are removed, while T-SQL would create the variables.
            s = Nested.Replace(Declare.Replace(s, ""), "JOIN ($1) ON");
            if (afterLiteral) s = Regex.Replace(s, @"^\s*\+", " ||");
            if (beforeLiteral) s = Regex.Replace(Regex.Replace(s, @"(?<![\w@#$])N$", ""), @"\+\s*$", "|| ");
            return s;
        }
    }
}
