/*
 * Checks project handling in LProject. Adding a project splits its plan into one detail row per
 * calendar month. The review, approval and summary queries then pick projects by department, year,
 * month, detail status and approval records. The constructor moves the first details through
 * ProjectDetail updates and adds one approval record per project. Month "0" in these queries
 * stands for the whole year, as the assertions show.
 */
using System;
using System.Collections;
using System.Data;
using Xunit;
using ZalviRo.Utils;
using ZalviRo.wms.Data.Model;

namespace ZalviRo.wms.Logical.Tests
{
    /// <summary>
    /// jia(部门1，员工1，2026-11 至 2027-01)：11月已提交有审核记录，12月月审通过；
    /// yi(部门2，员工2，2026-12)：已评估，有考核记录
    /// </summary>
    public class ProjectTests : DbTest
    {
        private int _jia, _yi;

        public ProjectTests()
        {
            _jia = AddProject("jia", 1, 1, new DateTime(2026, 11, 15), new DateTime(2027, 1, 10));
            _yi = AddProject("yi", 2, 2, new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));
            SetStatus(Detail(_jia, 0), ProjectDetailStatus.月度已提交);
            SetStatus(Detail(_jia, 1), ProjectDetailStatus.月审通过);
            SetStatus(Detail(_yi, 0), ProjectDetailStatus.月度已评估);
            Add(new ProjectApproveList { pa_detail = Detail(_jia, 0), pa_type = ApproveRoles.ShenHe });
            Add(new ProjectApproveList { pa_detail = Detail(_yi, 0), pa_type = ApproveRoles.KaoHe });
        }

        private static int AddProject(string name, int dept, int emp, DateTime start, DateTime end)
        {
            LProject lp = new LProject();
            lp.GetProject.pj_name = name;
            lp.GetProject.pj_dept = dept;
            lp.GetProject.pj_emp = emp;
            lp.GetProject.pj_planStartDate = start;
            lp.GetProject.pj_planEndDate = end;
            lp.AddProject();
            return lp.GetProject.ID;
        }

        /// <summary>
        /// Detail rows carry their own key in pk_projDetail, and index follows the month-by-month
        /// row order of GetAllProjectDetail.
        /// </summary>
        private static int Detail(int project, int index)
        {
            return Convert.ToInt32(new LProject().GetAllProjectDetail(project).Rows[index]["pk_projDetail"]);
        }

        private static void SetStatus(int detail, ProjectDetailStatus status)
        {
            // Loads the full row first so that Update, which writes every field, keeps the other
            // columns unchanged.
            ProjectDetail pd = new ProjectDetail(detail);
            pd.pd_status = status;
            pd.Update();
        }

        /// <summary>
        /// A plan spanning three calendar months, partial first and last months included, gives
        /// three details, all in status 0. An end before the start throws MyException and stores no
        /// project, so only three projects remain.
        /// </summary>
        [Fact]
        public void AddProjectAddsOneDetailAMonthAndRefusesAnEndBeforeTheStart()
        {
            int bing = AddProject("bing", 1, 1, new DateTime(2026, 11, 15), new DateTime(2027, 1, 10));
            string months = "";
            foreach (DataRow r in new LProject().GetAllProjectDetail(bing).Rows)
            {
                months += r["pd_year"] + "-" + r["pd_month"] + ":" + r["pd_status"] + " ";
            }
            Assert.Equal("2026-11:0 2026-12:0 2027-1:0 ", months);
            Assert.Throws<MyException>(delegate { AddProject("ding", 1, 1, new DateTime(2026, 11, 15), new DateTime(2026, 10, 14)); });
            Assert.Equal(3, new LProject().GetAllProject().Tables[0].Rows.Count);
        }

        /// <summary>
        /// The end date, not touched here, must survive the update that rewrote the name.
        /// </summary>
        [Fact]
        public void UpdateProjectStoresTheChange()
        {
            LProject lp = new LProject();
            lp.Initialize(_yi, 0);
            lp.GetProject.pj_name = "yi2";
            lp.UpdateProject();
            lp = new LProject();
            lp.Initialize(_yi, 0);
            Assert.Equal("yi2", lp.GetProject.pj_name);
            Assert.Equal(new DateTime(2026, 12, 31), lp.GetProject.pj_planEndDate);
        }

        /// <summary>
        /// Removing jia takes its three details with it, while yi's single detail stays.
        /// </summary>
        [Fact]
        public void DeleteRemovesTheProjectAndItsDetails()
        {
            LProject lp = new LProject();
            lp.Initialize(_jia, 0);
            lp.Delete();
            Assert.Equal(new[] { _yi }, Ids(lp.GetAllProject().Tables[0]));
            Assert.Equal(0, lp.GetAllProjectDetail(_jia).Rows.Count);
            Assert.Equal(1, lp.GetAllProjectDetail(_yi).Rows.Count);
        }

        /// <summary>
        /// Initialize with one argument loads a detail and its project; with a second argument of 0
        /// it loads a project. Employee 1 owns jia, which reaches into the following year, while
        /// employee 2 owns only yi, so that year finds nothing for them. The deactivated project
        /// stays in the full list but leaves the active one.
        /// </summary>
        [Fact]
        public void DetailsByProjectAndByEmployeeMonth()
        {
            LProject lp = new LProject();
            Assert.Equal(3, lp.GetAllProjectDetail(_jia).Rows.Count);
            lp.Initialize(Detail(_jia, 1));
            Assert.Equal(ProjectDetailStatus.月审通过, lp.GetProjectDetail.pd_status);
            Assert.Equal("jia", lp.GetProject.pj_name);
            Assert.Equal(new[] { _jia }, Ids(lp.GetAllProjectDetail(1, "2026", "12")));
            Assert.Equal(new[] { _jia }, Ids(lp.GetAllProjectDetail(1, "2027", "0")));
            Assert.Equal(0, lp.GetAllProjectDetail(2, "2027", "0").Rows.Count);
            lp.Initialize(_yi, 0);
            lp.GetProject.active = 0;
            lp.UpdateProject();
            Assert.Equal(2, lp.GetAllProject().Tables[0].Rows.Count);
            Assert.Equal(new[] { _jia }, Ids(lp.GetAllActiveProjects().Tables[0]));
        }

        /// <summary>
        /// Only jia has a passed detail, in December, so November and department 2 give nothing. yi
        /// appears in the KaoHe history through its approval record, which has no match in the
        /// following year.
        /// </summary>
        [Fact]
        public void ReviewsListPassedAndKaoHeProjectsOfThePeriod()
        {
            LProject lp = new LProject();
            Assert.Equal(new[] { _jia }, Ids(lp.GetProjectsByDept(1, "2026")));
            Assert.Equal(0, lp.GetProjectsByDept(2, "2026").Rows.Count);
            Assert.Equal(0, lp.GetProjectsByYearMonth("2026", "11").Rows.Count);
            Assert.Equal(new[] { _jia }, Ids(lp.GetProjectsByYearMonth("2026", "0")));
            Assert.Equal(0, lp.GetKaoHeHistoryProjectsByYearMonth("2026", "11").Rows.Count);
            Assert.Equal(new[] { _yi }, Ids(lp.GetKaoHeHistoryProjectsByYearMonth("2026", "0")));
            Assert.Equal(0, lp.GetKaoHeHistoryProjectsByYear("2027").Rows.Count);
        }

        /// <summary>
        /// For December, jia's detail has already passed, leaving yi; over the whole year jia's
        /// submitted November detail brings it back. No departments give no rows.
        /// </summary>
        [Fact]
        public void ApproveListHoldsProjectsOfTheDepartmentsAwaitingApproval()
        {
            LProject lp = new LProject();
            Assert.Equal(new[] { _yi }, Ids(lp.Get4ApproveList(new ArrayList { 1, 2 }, "2026", "12")));
            Assert.Equal(new[] { _jia, _yi }, Ids(lp.Get4ApproveList(new ArrayList { 1, 2 }, "2026", "0")));
            Assert.Equal(0, lp.Get4ApproveList(new ArrayList(), "2026", "0").Rows.Count);
        }

        /// <summary>
        /// For the year, jia counts its November and December details but not the one in the
        /// following year, with one passed; yi has one detail and none passed. November alone keeps
        /// only jia, with passedCnt 0 as a long.
        /// </summary>
        [Fact]
        public void SummaryCountsDetailsAndPassedOnesPerProject()
        {
            LProject lp = new LProject();
            DataTable year = lp.GetSumProjectsByYearMonth("2026", "0");
            Assert.Equal(new[] { _jia, _yi }, Ids(year));
            Assert.Equal("2/1 1/0", year.Rows[0]["detailCnt"] + "/" + year.Rows[0]["passedCnt"] + " " + year.Rows[1]["detailCnt"] + "/" + year.Rows[1]["passedCnt"]);
            DataTable month = lp.GetSumProjectsByYearMonth("2026", "11");
            Assert.Equal(new[] { _jia }, Ids(month));
            Assert.Equal(0L, month.Rows[0]["passedCnt"]);
        }
    }
}
