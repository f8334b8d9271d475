// Stand-in for SQL Server's client (System.Data.SqlClient.SqlConnection), written from its callers:
// they construct it from the "cnString" connection string (Npgsql's keys: src/App.config), Open it,
// BeginTransaction and hand it to Dapper. It hands everything on to PostgreSQL through Npgsql;
// SqlCommand rewrites the T-SQL.
#pragma warning disable CS0436 // this type stands in for System.Data's of the same name
using System.Data;
using System.Data.Common;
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
            set { connectionString = value; Inner.ConnectionString = value; }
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

        public new SqlCommand CreateCommand() => new SqlCommand(this);
        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
