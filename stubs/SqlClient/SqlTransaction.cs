// Stand-in for SQL Server's client (System.Data.SqlClient.SqlTransaction), written from its callers:
// SqlConnection.BeginTransaction gives it, Dapper is handed it, the callers Commit it or Dispose it
// (which rolls back what was not committed). It wraps an Npgsql transaction.
#pragma warning disable CS0436 // this type stands in for System.Data's of the same name
using System.Data;
using System.Data.Common;
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlTransaction : DbTransaction
    {
        readonly SqlConnection connection;
        internal readonly NpgsqlTransaction Inner;

        internal SqlTransaction(SqlConnection connection, NpgsqlTransaction inner) { this.connection = connection; Inner = inner; }

        public new SqlConnection Connection => connection;
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
