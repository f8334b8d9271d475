// Stand-in for SQL Server's client (System.Data.SqlClient.SqlConnection), written from its callers:
// they construct it from the "cnString" connection string, Open it, BeginTransaction and hand it to
// Dapper. It hands everything on to PostgreSQL through Npgsql; SqlCommand rewrites the T-SQL.
#pragma warning disable CS0436 // this type stands in for System.Data's of the same name
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        // SQL Server's datetime has no time zone: read and write DateTime of any Kind as such.
        static SqlConnection() { AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true); }

        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();
        string connectionString;

        public SqlConnection() { }
        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => connectionString;
            set { connectionString = value; Inner.ConnectionString = Translate(value); }
        }

        // Npgsql's keys pass as they are; SQL Server's own keys are translated or dropped.
        static string Translate(string cs)
        {
            var b = new NpgsqlConnectionStringBuilder();
            foreach (var part in (cs ?? "").Split(';').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
            {
                string key = part[0].Trim().ToLowerInvariant(), value = part[1].Trim();
                switch (key)
                {
                    case "data source": case "server": case "address": case "addr": case "network address":
                        var hp = value.Replace("tcp:", "").Split(',');
                        b.Host = hp[0] == "." || hp[0].StartsWith("(local") ? "127.0.0.1" : hp[0].Split('\\')[0];
                        if (hp.Length > 1) b.Port = int.Parse(hp[1]);
                        break;
                    case "initial catalog": b.Database = value; break;
                    case "user id": case "uid": b.Username = value; break;
                    case "pwd": b.Password = value; break;
                    case "integrated security": case "trusted_connection": case "multipleactiveresultsets": case "trustservercertificate":
                    case "encrypt": case "persist security info": case "connect timeout": case "application name": case "packet size": case "workstation id":
                        break;
                    default: b[part[0].Trim()] = value; break;
                }
            }
            return b.ConnectionString;
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();

        public new SqlTransaction BeginTransaction() => BeginTransaction(IsolationLevel.Unspecified);
        public new SqlTransaction BeginTransaction(IsolationLevel il) => new SqlTransaction(this, Inner.BeginTransaction(il));
        protected override DbTransaction BeginDbTransaction(IsolationLevel il) => BeginTransaction(il);

        public new SqlCommand CreateCommand() => new SqlCommand(null, this);
        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
