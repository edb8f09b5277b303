/*
 * Maps a row of the project table and answers year and month questions by joining its
 * project_detail rows. Every listing goes through QueryByDetail, which puts @year and @month ahead
 * of the caller's parameters. It then appends the shared join and filter SQL plus a caller
 * condition, and groups by project so each project appears once however many details match. Status
 * filters use ProjectDetailStatus values, and the year-only overloads pass month "0" to mean the
 * whole year. Add rejects a plan whose end date is before its start.
 */
using System;
using System.Collections;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;
using ZalviRo.Utils;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 项目 [project]，每个计划月份一条明细(project_detail)。
    /// 按年月查询时 month 为 "0" 表示整年
    /// </summary>
    [Serializable]
    public class Project : BaseModel
    {
        private const string DetailSql = " from project p join project_detail d on d.pd_project = p.id where p.active = 1 and d.pd_year = @year and (@month = '0' or d.pd_month = @month)";

        public string pj_name;
        public int pj_dept;
        public int pj_emp;
        public DateTime pj_planStartDate;
        public DateTime pj_planEndDate;
        public int active = 1;

        public Project() : base("project") { }
        public Project(int id) : base("project", id) { }

        public override void Add()
        {
            // This check runs before base.Add, so an inverted range is never written. Equal start
            // and end dates are allowed.
            if (pj_planEndDate < pj_planStartDate)
                throw new MyException("计划结束日期早于计划开始日期。");
            base.Add();
        }

        /// <summary>
        /// 按明细的年月查询项目，每个项目一行
        /// </summary>
        private DataTable QueryByDetail(string select, string cond, string year, string month, params object[] parms)
        {
            // @year and @month take slots 0 to 3, and the caller's pairs follow unchanged: ("@em",
            // 5) becomes @year, year, @month, month, @em, 5.
            object[] all = new object[parms.Length + 4];
            all[0] = "@year";
            all[1] = year;
            all[2] = "@month";
            all[3] = month;
            parms.CopyTo(all, 4);
            // Grouping by p.id merges the several matching details of one project into one row, so
            // cond must not add its own group or order clause.
            return DbHelper.ExecuteDataTable(select + DetailSql + cond + " group by p.id order by p.id", all);
        }

        /// <summary>
        /// 员工在该年月有明细的项目
        /// </summary>
        public DataTable GetProjects(int em, string year, string month)
        {
            return QueryByDetail("select p.*", " and p.pj_emp = @em", year, month, "@em", em);
        }

        public DataTable GetProjects(int em, string year)
        {
            return GetProjects(em, year, "0");
        }

        /// <summary>
        /// 部门该年通过月审的项目
        /// </summary>
        public DataTable GetProjectsByDept(int dept, string year)
        {
            // The month is fixed at "0", so an approved detail in any month of that year qualifies
            // the project.
            return QueryByDetail("select p.*", " and d.pd_status = @passed and p.pj_dept = @dept", year, "0", "@passed", ProjectDetailStatus.月审通过, "@dept", dept);
        }

        /// <summary>
        /// 该年月通过月审的项目
        /// </summary>
        public DataTable GetProjectsByYearMonth(string year, string month)
        {
            return QueryByDetail("select p.*", " and d.pd_status = @passed", year, month, "@passed", ProjectDetailStatus.月审通过);
        }

        public DataTable GetProjectsByYear(string year)
        {
            return GetProjectsByYearMonth(year, "0");
        }

        /// <summary>
        /// 该年月有考核记录的项目
        /// </summary>
        public DataTable GetKaoHeHistoryProjectsByYearMonth(string year, string month)
        {
            // A project qualifies when any of its matching details has at least one approval
            // record of the KaoHe type.
            return QueryByDetail("select p.*", " and exists (select 1 from project_approve_list a where a.pa_detail = d.pk_projDetail and a.pa_type = @type)", year, month, "@type", ApproveRoles.KaoHe);
        }

        public DataTable GetKaoHeHistoryProjectsByYear(string year)
        {
            return GetKaoHeHistoryProjectsByYearMonth(year, "0");
        }

        /// <summary>
        /// 这些部门中该年月有待审批(已提交或已评估)明细的项目
        /// </summary>
        public DataTable Get4ApproveListYearMonth(ArrayList deptList, string year, string month)
        {
            // Each id is converted to int before it is joined into the SQL list. For example, [2,
            // 7] builds ",2,7", which becomes "in (2,7)" after the leading comma is cut. The list
            // needs at least one entry, because Substring(1) on an empty string throws.
            string depts = "";
            foreach (object dept in deptList)
            {
                depts += "," + Convert.ToInt32(dept);
            }
            // Details waiting for review are those that are submitted or evaluated but not yet
            // passed.
            return QueryByDetail("select p.*", " and p.pj_dept in (" + depts.Substring(1) + ") and d.pd_status in (@submitted, @evaluated)", year, month,
                "@submitted", ProjectDetailStatus.月度已提交, "@evaluated", ProjectDetailStatus.月度已评估);
        }

        public DataTable Get4ApproveListYear(ArrayList deptList, string year)
        {
            return Get4ApproveListYearMonth(deptList, year, "0");
        }

        /// <summary>
        /// 该年月各项目的明细数(detailCnt)和通过月审数(passedCnt)
        /// </summary>
        public DataTable GetSumProjectsByYearMonth(string year, string month)
        {
            // In SQLite a comparison yields 1 or 0, so the sum counts passed details. For example,
            // three matching details with statuses 1, 3 and 3 give detailCnt 3 and passedCnt 2.
            return QueryByDetail("select p.*, count(*) as detailCnt, sum(d.pd_status = @passed) as passedCnt", "", year, month, "@passed", ProjectDetailStatus.月审通过);
        }

        public DataTable GetSumProjectsByYear(string year)
        {
            return GetSumProjectsByYearMonth(year, "0");
        }
    }
}
