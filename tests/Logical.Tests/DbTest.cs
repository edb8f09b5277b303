/*
 * Gives each test object its own temporary SQLite file built from dwms4.sql and deletes it on
 * Dispose. The connection string lives in the shared Settings.Default, which is why parallel tests
 * are turned off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;
using ZalviRo.wms.Logical.Properties;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalviRo.wms.Logical.Tests
{
    /// <summary>
    /// 每个测试一个由 dwms4.sql 新建的临时 SQLite 文件
    /// </summary>
    public class DbTest : IDisposable
    {
        private string _file = Path.GetTempFileName();

        public DbTest()
        {
            Settings.Default["dwms4ConnectionString"] = "Data Source=" + _file;
            DbHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dwms4.sql")));
        }

        public void Dispose()
        {
            // Pooled connections keep the file open, so they are released before deleting it.
            SqliteConnection.ClearAllPools();
            File.Delete(_file);
        }

        /// <summary>
        /// Returns the key SQLite assigned during Add.
        /// </summary>
        protected static int Add(BaseModel model)
        {
            model.Add();
            return model.ID;
        }

        protected static List<int> Ids(DataTable dt)
        {
            List<int> ids = new List<int>();
            foreach (DataRow r in dt.Rows)
            {
                ids.Add(Convert.ToInt32(r["id"]));
            }
            return ids;
        }
    }
}
