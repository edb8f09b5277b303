/*
 * Maps a row of the public_news table, an announcement tied to an authority through pn_auth. Its
 * queries return only active notices, newest first by pn_date, either for one authority or for
 * those flagged for scrolling. QueryTopCatagory lists the active authorities that have at least
 * one active notice.
 */
using System;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 公告 [public_news]，pn_auth 为所属权限
    /// </summary>
    [Serializable]
    public class PublicNews : BaseModel
    {
        public int pn_auth;
        public string pn_title;
        public string pn_content;
        public DateTime pn_date;
        /// <summary>
        /// The value 1 puts a notice in the scrolling list read by QueryMarqueen, and any other
        /// value leaves it out.
        /// </summary>
        public int pn_marquee;
        public int active = 1;

        public PublicNews() : base("public_news") { }
        public PublicNews(int id) : base("public_news", id) { }

        /// <summary>
        /// 某权限下的有效公告，新的在前
        /// </summary>
        public DataTable QueryByAuth(int auth)
        {
            return DbHelper.ExecuteDataTable("select * from public_news where active = 1 and pn_auth = @auth order by pn_date desc", "@auth", auth);
        }

        /// <summary>
        /// 有有效公告的权限
        /// </summary>
        public DataTable QueryTopCatagory()
        {
            return DbHelper.ExecuteDataTable("select * from authority where active = 1 and id in (select pn_auth from public_news where active = 1) order by id");
        }

        /// <summary>
        /// 滚动显示的公告
        /// </summary>
        public DataTable QueryMarqueen()
        {
            return DbHelper.ExecuteDataTable("select * from public_news where active = 1 and pn_marquee = 1 order by pn_date desc");
        }
    }
}
