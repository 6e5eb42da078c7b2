/*
 * Runs SQL through the Dm ADO.NET provider, opening a new connection for every call and closing it
 * in a finally block before returning. The two Execute overloads run non-query statements, one of
 * them with a caller-built parameter list. On failure they write the SQL and error message through
 * Common.WriteLog and rethrow. Query fills a DataSet and instead logs the error and returns an
 * emptied set. Calls share no connection or other state.
 */
using System;
using System.Collections;
using Dm;
using System.Data;
namespace DatabaseConvert
{
    class DmHelper
    {
        public static void Execute(string connectionString, string sql)
        {
            DmConnection conn = new DmConnection(connectionString);
            conn.ConnectionString = connectionString;
            // Open runs before the try, so a connection failure reaches the caller without a log
            // entry.
            conn.Open();
            DmCommand cmd = new DmCommand();
            // CommandTimeout is in seconds, so a statement may run for up to 500 seconds before
            // the provider aborts it.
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
                // A bare throw keeps the original stack trace after the SQL has been logged.
                throw;
            }
            finally
            {
                cmd.Dispose();
                conn.Close();
            }
        }

        public static void Execute(string connectionString, string sql, ArrayList paraList)
        {
            DmConnection conn = new DmConnection(connectionString);
            conn.Open();
            DmCommand cmd = new DmCommand();
            // This overload sets no CommandTimeout, so the command keeps the provider's default.
            cmd.Connection = conn;
            try
            {
                cmd.CommandText = sql;
                // A null list fails here inside the try, so it is logged with the SQL and
                // rethrown. An empty list runs the statement without parameters, and elements are
                // added in list order as they are.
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
        /// Errors are logged, not rethrown: a failed query returns a DataSet without tables.
        /// </summary>
        public static DataSet Query(string connectionString, string sql)
        {
            DataSet result = new DataSet();
            DmConnection conn = new DmConnection(connectionString);
            conn.ConnectionString = connectionString;
            conn.Open();
            DmCommand cmd = new DmCommand();
            cmd.CommandTimeout = 500;
            cmd.Connection = conn;
            IDbDataAdapter da = new DmDataAdapter(cmd);
            try
            {
                cmd.CommandText = sql;
                da.SelectCommand = cmd;
                da.Fill(result);
            }
            catch (Exception e)
            {
                Common.WriteLog(sql, e);
                // Reset drops tables and rows filled before the error, so partial results are never
                // returned.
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
