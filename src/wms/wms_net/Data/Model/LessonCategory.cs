/*
 * Maps a row of the lesson_category table. GetActivedLessonsByCat reads active lesson rows whose
 * ls_cat equals this instance's ID, ordered by ls_date and then by id, so entries with the same
 * date keep a fixed order.
 */
using System;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 经历档案分类 [lesson_category]，其档案在 lesson 表
    /// </summary>
    [Serializable]
    public class LessonCategory : BaseModel
    {
        public string lc_name;
        public int active = 1;

        public LessonCategory() : base("lesson_category") { }
        public LessonCategory(int id) : base("lesson_category", id) { }

        /// <summary>
        /// 本分类的有效档案
        /// </summary>
        public DataTable GetActivedLessonsByCat()
        {
            return DbHelper.ExecuteDataTable("select * from lesson where active = 1 and ls_cat = @cat order by ls_date, id", "@cat", ID);
        }
    }
}
