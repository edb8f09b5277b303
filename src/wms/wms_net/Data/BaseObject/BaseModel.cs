/*
 * Maps a subclass's public instance fields one-to-one onto the same-named columns of a table, and
 * builds parameterised SQL from them for loading, querying, inserting, updating and deleting rows.
 * The table and key names are fixed at construction. The private _id holds the current row's key:
 * the loading constructor or Add sets it, and Update and Delete target it. Parameters pairs each
 * field name with its value and appends @id, and Query can page through rownumStart and rownumEnd.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace ZalviRo.Data.BaseObject
{
    /// <summary>
    /// 实体类基类：表名、主键，公有字段与表的列同名
    /// </summary>
    [Serializable]
    public class BaseModel
    {
        private string _table;
        private string _key;
        private int _id = 0;
        private int _rownumStart = 0;
        private int _rownumEnd = 0;

        public BaseModel(string table) : this(table, "id") { }
        public BaseModel(string table, int id) : this(table, "id", id) { }
        public BaseModel(string table, string key)
        {
            _table = table;
            _key = key;
        }

        /// <summary>
        /// 按主键读取一行
        /// </summary>
        public BaseModel(string table, string key, int id) : this(table, key)
        {
            // If no row matches, _id stays 0 and the fields keep their defaults. NULL columns
            // leave a field untouched, enums are rebuilt from the stored number, and other types
            // go through an invariant-culture conversion.
            DataTable dt = DbHelper.ExecuteDataTable("select * from " + table + " where " + key + " = @id", "@id", id);
            foreach (DataRow r in dt.Rows)
            {
                _id = Convert.ToInt32(r[key]);
                foreach (FieldInfo f in Fields)
                {
                    object v = r[f.Name];
                    if (v == DBNull.Value)
                        continue;
                    f.SetValue(this, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, v) : Convert.ChangeType(v, f.FieldType, CultureInfo.InvariantCulture));
                }
            }
        }

        public int ID
        {
            get { return _id; }
        }

        public int rownumStart
        {
            get { return _rownumStart; }
            set { _rownumStart = value; }
        }

        public int rownumEnd
        {
            get { return _rownumEnd; }
            set { _rownumEnd = value; }
        }

        /// <summary>
        /// Read through GetType, so it sees the runtime subclass's fields; ID and the paging values
        /// are properties and never become columns.
        /// </summary>
        private FieldInfo[] Fields
        {
            get { return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance); }
        }

        public DataSet Query()
        {
            return Query("");
        }

        public DataSet QueryActived()
        {
            return Query(" and active = 1");
        }

        /// <summary>
        /// 按条件查询，条件形如 " and a = @p0 and b like @p2"，参数按名称、值成对给出；设置了 rownumStart、rownumEnd 时只取该段行
        /// </summary>
        public DataSet Query(string cond, params object[] parms)
        {
            // The fixed 1 = 1 lets every condition start with " and". Paging is 1-based and
            // inclusive: start 2, end 3 gives limit 2 offset 1, the second and third rows. If end
            // is not above start, or start is below 1, all matches come back.
            string sql = "select * from " + _table + " where 1 = 1" + cond + " order by " + _key;
            if (_rownumEnd > _rownumStart && _rownumStart > 0)
                sql += string.Format(" limit {0} offset {1}", _rownumEnd - _rownumStart + 1, _rownumStart - 1);
            return DbHelper.ExecuteDataSet(sql, parms);
        }

        public virtual void Add()
        {
            string cols = "";
            string vals = "";
            foreach (FieldInfo f in Fields)
            {
                cols += "," + f.Name;
                vals += ",@" + f.Name;
            }
            // The key is left to SQLite and read back with last_insert_rowid in the same command;
            // at least one public field is required or Substring(1) throws.
            string sql = "insert into " + _table + " (" + cols.Substring(1) + ") values (" + vals.Substring(1) + "); select last_insert_rowid()";
            _id = Convert.ToInt32(DbHelper.ExecuteScalar(sql, Parameters()));
        }

        public void Update()
        {
            string sets = "";
            foreach (FieldInfo f in Fields)
            {
                sets += "," + f.Name + " = @" + f.Name;
            }
            DbHelper.ExecuteNonQuery("update " + _table + " set " + sets.Substring(1) + " where " + _key + " = @id", Parameters());
        }

        public void Delete()
        {
            DbHelper.ExecuteNonQuery("delete from " + _table + " where " + _key + " = @id", "@id", _id);
        }

        private object[] Parameters()
        {
            FieldInfo[] fields = Fields;
            object[] parms = new object[fields.Length * 2 + 2];
            for (int i = 0; i < fields.Length; i++)
            {
                parms[i * 2] = "@" + fields[i].Name;
                parms[i * 2 + 1] = fields[i].GetValue(this);
            }
            parms[fields.Length * 2] = "@id";
            parms[fields.Length * 2 + 1] = _id;
            return parms;
        }
    }
}
