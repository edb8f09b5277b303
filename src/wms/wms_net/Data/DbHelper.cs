/*
 * Runs SQL against the SQLite database named by the dwms4ConnectionString setting and returns the
 * result as a DataSet, a DataTable, a list of first-column values, an affected-row count or a
 * single value. Every public method opens its own connection through Open and builds its command
 * through CreateCommand from alternating name/value arguments. Each closes the connection before
 * returning, so nothing is held between calls. ExecuteDataTable and ExecuteList are built on
 * ExecuteDataSet, which loads all rows before its connection closes.
 */
using System;
using System.Collections;
using System.Data;
using Microsoft.Data.Sqlite;
using ZalviRo.wms.Logical.Properties;

namespace ZalviRo.Data
{
    /// <summary>
    /// 数据库访问帮助类，连接串取自设置 dwms4ConnectionString(SQLite)。
    /// 参数按名称、值成对给出，如 "@id", 1
    /// </summary>
    public class DbHelper
    {
        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(Settings.Default.dwms4ConnectionString);
            conn.Open();
            return conn;
        }

        private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, object[] parms)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            // Arguments are read as name/value pairs, and a trailing name with no value is
            // skipped: ("@id", 1, "@x") adds only @id. Every name must be a string, or the cast
            // throws.
            for (int i = 0; i + 1 < parms.Length; i += 2)
            {
                // A null value is sent as DBNull.Value so that it binds as SQL NULL.
                cmd.Parameters.AddWithValue((string)parms[i], parms[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }

        public static DataSet ExecuteDataSet(string sql, params object[] parms)
        {
            DataSet ds = new DataSet();
            // Constraints are turned off so that keys or non-null rules inferred from the reader's
            // schema cannot reject rows from joined or grouped queries while they load.
            ds.EnforceConstraints = false;
            DataTable dt = ds.Tables.Add();
            using (SqliteConnection conn = Open())
            using (SqliteDataReader reader = CreateCommand(conn, sql, parms).ExecuteReader())
            {
                // Load reads every row before the using blocks dispose the reader and connection,
                // so the returned set needs no open connection.
                dt.Load(reader);
            }
            return ds;
        }

        public static DataTable ExecuteDataTable(string sql, params object[] parms)
        {
            // ExecuteDataSet always adds exactly one table, so index 0 is the query result.
            return ExecuteDataSet(sql, parms).Tables[0];
        }

        /// <summary>
        /// 查询结果第一列的值列表
        /// </summary>
        public static ArrayList ExecuteList(string sql, params object[] parms)
        {
            ArrayList list = new ArrayList();
            foreach (DataRow r in ExecuteDataTable(sql, parms).Rows)
            {
                // Only column 0 of each row is kept, and a NULL cell comes back as DBNull.Value.
                list.Add(r[0]);
            }
            return list;
        }

        public static int ExecuteNonQuery(string sql, params object[] parms)
        {
            using (SqliteConnection conn = Open())
            {
                // The count is taken before the connection is disposed when the using block exits.
                return CreateCommand(conn, sql, parms).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string sql, params object[] parms)
        {
            using (SqliteConnection conn = Open())
            {
                return CreateCommand(conn, sql, parms).ExecuteScalar();
            }
        }
    }
}
