/*
 * Maps a row of the authority table and provides read-only queries over it. Rows with auth_uplevel
 * 0 act as categories, and auth_public separates open entries from restricted ones. Every query
 * here keeps only rows whose active is 1.
 */
using System;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 权限 [authority]，auth_uplevel 为 0 的是权限分类
    /// </summary>
    [Serializable]
    public class Authority : BaseModel
    {
        public string auth_name;
        public string auth_url;
        public int auth_uplevel;
        public string auth_class;
        public string auth_special;
        /// <summary>
        /// The value 1 marks an authority open to everyone and 0 a restricted one, and the queries
        /// test these exact values.
        /// </summary>
        public int auth_public;
        public int active = 1;

        public Authority() : base("authority") { }
        public Authority(int id) : base("authority", id) { }

        /// <summary>
        /// 权限分类
        /// </summary>
        public DataTable queryCateAuths()
        {
            return DbHelper.ExecuteDataTable("select id, auth_name, auth_class, auth_special from authority where auth_uplevel = 0 and active = 1 order by id");
        }

        /// <summary>
        /// 非公开的有效权限
        /// </summary>
        public DataTable QueryNonePublicAuthority()
        {
            return DbHelper.ExecuteDataTable("select * from authority where active = 1 and auth_public = 0 order by id");
        }

        /// <summary>
        /// 公开权限下的有效公告
        /// </summary>
        public DataTable QueryPublicInfomation()
        {
            // A notice is returned only when both it and its authority are active, with the newest
            // pn_date first.
            return DbHelper.ExecuteDataTable("select n.*, a.auth_name from public_news n join authority a on a.id = n.pn_auth where n.active = 1 and a.active = 1 and a.auth_public = 1 order by n.pn_date desc");
        }
    }
}
