/*
 * Runs SQL against a Kingbase database through the Kdbndp provider, with each call opening its own
 * connection and closing it in a finally block. The two Execute overloads run non-query
 * statements: one sets a 500-second timeout, and the other binds parameters from an ArrayList and
 * leaves the timeout unset. Both log the SQL with the exception and rethrow it. Query fills a
 * DataSet and, on failure, logs the error and returns an empty set instead of throwing.
 */
using System;
using System.Collections;
using System.Data;
using Kdbndp;

namespace DatabaseConvert
{
	internal class KingbaseHelper
	{
        public static void Execute(string connectionString, string sql)
		{
            var sqlConnection = new KdbndpConnection(connectionString);
            sqlConnection.ConnectionString = connectionString;
            // Open sits outside the try, so a connection failure propagates without being logged.
            sqlConnection.Open();
            var sqlCommand = new KdbndpCommand();
            sqlCommand.CommandTimeout = 500;
            sqlCommand.Connection = sqlConnection;

            try
            {
                sqlCommand.CommandText = sql;
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Common.WriteLog(sql, ex);
                // A bare throw rethrows the original exception with its stack trace intact after
                // logging.
                throw;
            }
            finally
            {
                sqlCommand.Dispose();
                sqlConnection.Close();
            }
        }
        public static void Execute(string connectionString, string sql, ArrayList paraList)
        {
            KdbndpConnection sqlConnection = new KdbndpConnection(connectionString);
            sqlConnection.Open();

            KdbndpCommand sqlCommand = new KdbndpCommand();
            sqlCommand.Connection = sqlConnection;
            try
            {
                sqlCommand.CommandText = sql;

                // Each element is added to Parameters in list order, and an empty list runs the
                // statement unbound.
                for (int i = 0; i < paraList.Count; i++)
                {
                    sqlCommand.Parameters.Add(paraList[i]);
                }

                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Common.WriteLog(sql, ex);
                throw;
            }
            finally
            {
                sqlCommand.Dispose();
                sqlConnection.Close();
            }
        }

        public static DataSet Query(string connectionString, string sql)
		{
            var ds = new DataSet();

            var sqlConnection = new KdbndpConnection(connectionString);
            sqlConnection.ConnectionString = connectionString;
            sqlConnection.Open();
            var sqlCommand = new KdbndpCommand();
            sqlCommand.CommandTimeout = 500;
            sqlCommand.Connection = sqlConnection;
            // The adapter wraps the command so that Fill executes it and creates one DataTable per
            // result set.
            IDbDataAdapter sqlDataAdapter = new KdbndpDataAdapter(sqlCommand);
            try
            {
                sqlCommand.CommandText = sql;
                sqlDataAdapter.SelectCommand = sqlCommand;
                sqlDataAdapter.Fill(ds);
            }
            catch (Exception ex)
            {
                // Logs the failure and drops tables filled before the error, so callers can tell a
                // failed query from one that returned no rows.
                Common.WriteLog(sql, ex);
                ds.Reset();
            }
            finally
            {
                sqlCommand.Dispose();
                sqlConnection.Close();
            }
            // On success this holds every result table; on failure it is empty, not null.
            return ds;
		}
    }
}
