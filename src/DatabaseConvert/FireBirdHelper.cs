/*
 * Runs SQL against Firebird through FirebirdSql.Data.FirebirdClient, with a fresh connection per
 * call that is closed in a finally block. Unlike DmHelper, each method takes the SQL first and the
 * connection string second. The ExecuteFireBird overloads run non-query statements, optionally
 * with caller-supplied parameter objects, and log then rethrow any error raised after the
 * connection opens. Query_FireBird fills a DataSet through an FbDataAdapter and swallows errors
 * after logging them. Calls share no state.
 */
using System;
using System.Collections;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
namespace DatabaseConvert
{
    class FireBirdHelper
    {
        public static void ExecuteFireBird(string sql, string connectionString)
        {
            FbConnection conn = new FbConnection(connectionString);
            conn.ConnectionString = connectionString;
            // Opening happens outside the try, so a failure here propagates without being logged.
            conn.Open();
            FbCommand cmd = new FbCommand();
            // Timeout is in seconds: a statement may run up to 500 seconds.
            cmd.CommandTimeout = 500;
            cmd.Connection = conn;
            try
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Common.WriteLog(sql, e);
                throw;
            }
            finally
            {
                cmd.Dispose();
                conn.Close();
            }
        }

        public static void ExecuteFireBird(string sql, string connectionString, ArrayList paraList)
        {
            FbConnection conn = new FbConnection(connectionString);
            conn.Open();
            FbCommand cmd = new FbCommand();
            // No timeout is set here, so the provider's default applies.
            cmd.Connection = conn;
            try
            {
                cmd.CommandText = sql;
                // A null list throws inside the try and is therefore logged and rethrown. Each
                // element goes to Parameters.Add unchanged, in list order.
                for (int i = 0; i < paraList.Count; i++)
                {
                    cmd.Parameters.Add(paraList[i]);
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Common.WriteLog(sql, e);
                throw;
            }
            finally
            {
                cmd.Dispose();
                conn.Close();
            }
        }

        /// <summary>
        /// Logs any failure and returns a DataSet without tables, so callers can tell a failure
        /// from no rows.
        /// </summary>
        public static DataSet Query_FireBird(string sql, string connectionString)
        {
            DataSet result = new DataSet();
            FbConnection conn = new FbConnection(connectionString);
            conn.ConnectionString = connectionString;
            conn.Open();
            FbCommand cmd = new FbCommand();
            cmd.CommandTimeout = 500;
            cmd.Connection = conn;
            FbDataAdapter da = new FbDataAdapter(cmd);
            try
            {
                cmd.CommandText = sql;
                da.SelectCommand = cmd;
                // Fill adds one table per result set to the DataSet. A query that succeeds with no
                // rows still yields a table.
                da.Fill(result);
            }
            catch (Exception e)
            {
                Common.WriteLog(sql, e);
                // Tables the adapter already created are dropped with their rows.
                result.Reset();
            }
            finally
            {
                cmd.Dispose();
                conn.Close();
            }
            return result;
        }
    }
}
