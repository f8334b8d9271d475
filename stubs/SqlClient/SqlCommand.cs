// Stand-in for SQL Server's client (System.Data.SqlClient.SqlCommand), written from its callers:
// the code never names it, Dapper makes it through SqlConnection.CreateCommand. It runs on Npgsql:
// text is rewritten from T-SQL (TSql.Rewrite), stored-procedure calls (Dapper takes a bare name such
// as "GetDocumentCheck" for one) become calls of PostgreSQL functions with named arguments, and
// parameters are typed as SQL Server would coerce them.
#pragma warning disable CS0436 // this type stands in for System.Data's of the same name
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand
    {
        readonly NpgsqlCommand inner = new NpgsqlCommand();
        SqlConnection connection;
        SqlTransaction transaction;

        internal SqlCommand(SqlConnection connection) { this.connection = connection; }

        public override string CommandText { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlConnection Connection { get => connection; set => connection = value; }
        public new SqlTransaction Transaction { get => transaction; set => transaction = value; }
        protected override DbConnection DbConnection { get => connection; set => connection = (SqlConnection)value; }
        protected override DbTransaction DbTransaction { get => transaction; set => transaction = (SqlTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbParameter CreateDbParameter() => new NpgsqlParameter();
        public override void Cancel() => inner.Cancel();
        public override void Prepare() { }
        public override int ExecuteNonQuery() => Ready().ExecuteNonQuery();
        public override object ExecuteScalar() => Ready().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Ready().ExecuteReader(behavior);

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }

        NpgsqlCommand Ready()
        {
            inner.Connection = connection?.Inner;
            inner.Transaction = transaction?.Inner;
            inner.CommandType = CommandType.Text;
            foreach (NpgsqlParameter p in inner.Parameters) Adapt(p);
            string text = CommandType == CommandType.StoredProcedure ? ProcedureCall(TSql.Rewrite(CommandText).Trim()) : TSql.Rewrite(CommandText);
            // SQL Server runs an empty batch and gives no result; Npgsql refuses an empty text.
            inner.CommandText = string.IsNullOrWhiteSpace(text) ? "SELECT WHERE false" : text;
            return inner;
        }

        // Text and GUIDs go untyped, so PostgreSQL takes them as the column or argument they meet
        // (SQL Server converts them implicitly); bit columns are smallint, so bool goes as 0/1.
        static void Adapt(NpgsqlParameter p)
        {
            object v = p.Value;
            bool none = v == null || v is DBNull;
            if (v is bool b) { p.NpgsqlDbType = NpgsqlDbType.Smallint; p.Value = (short)(b ? 1 : 0); }
            else if (none && p.DbType == DbType.Boolean) p.NpgsqlDbType = NpgsqlDbType.Smallint;
            else if (v is string || v is Guid || v is char || none && (p.DbType == DbType.String || p.DbType == DbType.AnsiString
                     || p.DbType == DbType.StringFixedLength || p.DbType == DbType.AnsiStringFixedLength || p.DbType == DbType.Guid))
            {
                if (!none) p.Value = v.ToString();
                p.NpgsqlDbType = NpgsqlDbType.Unknown;
            }
        }

        // A procedure becomes "SELECT * FROM name(arg => @arg::type, ...)": of the parameters sent
        // (Dapper sends every member of the object), only those the function declares are passed,
        // each cast to the declared type as SQL Server converts a procedure's arguments.
        static readonly ConcurrentDictionary<string, KeyValuePair<string, string>[]> argNames = new ConcurrentDictionary<string, KeyValuePair<string, string>[]>();

        string ProcedureCall(string name)
        {
            var args = argNames.GetOrAdd(inner.Connection.Database + "/" + name.ToLowerInvariant(), _ => ArgNames(name));
            var passed = new List<string>();
            foreach (var p in inner.Parameters.ToList())
            {
                string n = p.ParameterName.TrimStart('@', ':');
                var a = args.FirstOrDefault(x => string.Equals(x.Key, n, StringComparison.OrdinalIgnoreCase));
                if (a.Key == null) inner.Parameters.Remove(p); else passed.Add(a.Key + " => @" + n + "::" + a.Value);
            }
            return "SELECT * FROM " + name + "(" + string.Join(", ", passed) + ")";
        }

        KeyValuePair<string, string>[] ArgNames(string name)
        {
            var schema = name.Contains('.') ? name.Substring(0, name.LastIndexOf('.')) : null;
            using (var cmd = new NpgsqlCommand(@"SELECT p.proargnames, p.proargmodes::text[],
                array(SELECT format_type(t, NULL) FROM unnest(p.proargtypes) t) FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
                WHERE p.proname = lower(@n) AND (n.nspname = lower(@s) OR @s IS NULL AND n.nspname = ANY (current_schemas(false))) LIMIT 1", inner.Connection, inner.Transaction))
            {
                cmd.Parameters.AddWithValue("n", name.Substring(name.LastIndexOf('.') + 1));
                cmd.Parameters.AddWithValue("s", NpgsqlDbType.Text, (object)schema ?? DBNull.Value);
                using (var r = cmd.ExecuteReader())
                {
                    if (!r.Read()) throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
                    var names = r.IsDBNull(0) ? new string[0] : (string[])r.GetValue(0);
                    var modes = r.IsDBNull(1) ? null : (string[])r.GetValue(1);
                    var types = (string[])r.GetValue(2);
                    return names.Where((x, i) => modes == null || modes[i] == "i" || modes[i] == "b" || modes[i] == "v")
                        .Select((x, i) => new KeyValuePair<string, string>(x, types[i])).ToArray();
                }
            }
        }
    }
}
