/*
 * Checks the list queries of the news, lesson-category, employee and file logic classes, each on
 * data made inside the test, against both all rows and only active ones.
 */
using System;
using Xunit;
using ZalviRo.Data;
using ZalviRo.wms.Data.Model;

namespace ZalviRo.wms.Logical.Tests
{
    /// <summary>
    /// 公告、经历档案和文件
    /// </summary>
    public class NewsTests : DbTest
    {
        /// <summary>
        /// The fourth item is inactive, so only GetAllData counts it. News lists come newest first.
        /// The "old" authority, whose only item is inactive, is not a top category. The marquee
        /// list holds marked active items, and the public list holds items under the authority with
        /// auth_public set.
        /// </summary>
        [Fact]
        public void NewsByAuthorityMarqueeAndPublic()
        {
            int open = Add(new Authority { auth_name = "open", auth_public = 1 });
            int closed = Add(new Authority { auth_name = "closed" });
            int old = Add(new Authority { auth_name = "old" });
            int first = Add(new PublicNews { pn_auth = open, pn_date = new DateTime(2026, 1, 1), pn_marquee = 1 });
            int second = Add(new PublicNews { pn_auth = open, pn_date = new DateTime(2026, 2, 1) });
            int third = Add(new PublicNews { pn_auth = closed, pn_date = new DateTime(2026, 3, 1), pn_marquee = 1 });
            Add(new PublicNews { pn_auth = old, pn_date = new DateTime(2026, 4, 1), pn_marquee = 1, active = 0 });
            LPublicNews lpn = new LPublicNews();
            Assert.Equal(4, lpn.GetAllData().Tables[0].Rows.Count);
            Assert.Equal(new[] { first, second, third }, Ids(lpn.GetAllActiveData().Tables[0]));
            Assert.Equal(new[] { second, first }, Ids(lpn.QueryNews(open)));
            Assert.Equal(new[] { open, closed }, Ids(lpn.QueryTopCatagory()));
            Assert.Equal(new[] { third, first }, Ids(lpn.QueryMarqueen()));
            Assert.Equal(new[] { second, first }, Ids(lpn.QueryPublicInfomation()));
        }

        [Fact]
        public void LessonsByCategoryAndByEmployee()
        {
            int work = Add(new LessonCategory { lc_name = "work" });
            int study = Add(new LessonCategory { lc_name = "study" });
            Add(new LessonCategory { lc_name = "old", active = 0 });
            // Each row is category, employee number, active flag; in the fresh table the lessons
            // get ids 1 to 4, so lesson 4 is the inactive one and both lesson queries leave it
            // out.
            int[,] lessons = { { work, 1, 1 }, { work, 2, 1 }, { study, 1, 1 }, { work, 1, 0 } };
            for (int i = 0; i < 4; i++)
            {
                DbHelper.ExecuteNonQuery("insert into lesson (ls_cat, ls_emp, active) values (@cat, @emp, @active)", "@cat", lessons[i, 0], "@emp", lessons[i, 1], "@active", lessons[i, 2]);
            }
            LlessonCat llc = new LlessonCat();
            Assert.Equal(3, llc.GetAllData().Tables[0].Rows.Count);
            Assert.Equal(new[] { work, study }, Ids(llc.GetAllActiveData().Tables[0]));
            llc.Initialize(work);
            Assert.Equal(new[] { 1, 2 }, Ids(llc.GetLessons()));
            Assert.Equal(new[] { 1, 3 }, Ids(new LEmployee().GetLessons(1)));
        }

        /// <summary>
        /// One of the two files is inactive, so only the kept one survives the active query.
        /// </summary>
        [Fact]
        public void FilesAllAndActive()
        {
            int kept = Add(new Filesmgr { fm_name = "a", fm_path = "/files/a.pdf" });
            Add(new Filesmgr { fm_name = "b", fm_path = "/files/b.pdf", active = 0 });
            LFile lf = new LFile();
            Assert.Equal(2, lf.GetAllData().Tables[0].Rows.Count);
            Assert.Equal(new[] { kept }, Ids(lf.GetAllActiveData().Tables[0]));
        }
    }
}
