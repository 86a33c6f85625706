using System.Data.SqlClient;

namespace Talmevik.Common.Utility
{
    /// <summary>
    /// Runs SQL on the connection string built last, either in the one transaction started by
    /// StartNewTransaction or on a connection of its own per command.
    /// </summary>
    public static class SqlConnectionObject
    {
        private static string _connectionString;
        private static SqlTransaction _transaction;

        public static void BuildConnectionString(string dataSource, string catalog, bool integratedSecurity, string user, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.InitialCatalog = catalog;
            builder.IntegratedSecurity = integratedSecurity;
            if (!integratedSecurity)
            {
                builder.UserID = user;
                builder.Password = password;
            }
            _connectionString = builder.ConnectionString;
        }

        public static SqlConnection OpenConection()
        {
            SqlConnection conn = new SqlConnection(_connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// The commands given this connection run in the transaction until Commit or Rollback.
        /// </summary>
        public static void StartNewTransaction(SqlConnection conn)
        {
            _transaction = conn.BeginTransaction();
        }

        public static void Commit()
        {
            EndTransaction(true);
        }

        public static void Rollback()
        {
            EndTransaction(false);
        }

        /// <summary>
        /// The connection is closed with its transaction, since the caller keeps no other use for it.
        /// </summary>
        private static void EndTransaction(bool commit)
        {
            SqlConnection conn = _transaction.Connection;
            if (commit)
            {
                _transaction.Commit();
            }
            else
            {
                _transaction.Rollback();
            }
            _transaction = null;
            conn.Close();
        }

        public static bool RunNonQuery(string sql, SqlConnection conn)
        {
            using (SqlCommand cmd = new SqlCommand(sql, conn, _transaction))
            {
                return RunNonQuery(cmd);
            }
        }

        /// <summary>
        /// A timeout of 0 lets the command run as long as it needs.
        /// </summary>
        public static bool RunNonQuery(string sql, int timeout)
        {
            using (SqlConnection conn = OpenConection())
            using (SqlCommand cmd = new SqlCommand(sql, conn) { CommandTimeout = timeout })
            {
                return RunNonQuery(cmd);
            }
        }

        /// <summary>
        /// A SQL error is shown and gives false, so the caller can ask whether to go on.
        /// </summary>
        private static bool RunNonQuery(SqlCommand cmd)
        {
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                GeneralUtils.ShowErrorMessage(ex.Message, eErrroLevel.ERROR);
                return false;
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is no row.
        /// </summary>
        public static object ReturnSingleField(string sql, SqlConnection conn)
        {
            using (SqlCommand cmd = new SqlCommand(sql, conn, _transaction))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static object ReturnSingleField(string sql, int timeout)
        {
            using (SqlConnection conn = OpenConection())
            using (SqlCommand cmd = new SqlCommand(sql, conn) { CommandTimeout = timeout })
            {
                return cmd.ExecuteScalar();
            }
        }
    }
}
