/*
 * Holds one project, one project detail and an approval-list object, and forwards queries and
 * writes to them. Initialize(pjId, pdId) loads the two on their own, while Initialize(pdId) loads
 * the detail first and then the project it names in pd_project. AddProject inserts the project and
 * then one monthly detail row per month, from the planned start month through the end month.
 * Delete removes each detail row before the project itself. Queries take year and month strings,
 * where month "0" switches to the year-wide variant, and the write methods pass MyException
 * through but replace any other exception with a generic one.
 */
using System;
using System.Collections;
using System.Data;
using ZalviRo.wms.Data.Model;
using ZalviRo.Utils;

namespace ZalviRo.wms.Logical
{
    /// <summary>
    /// LProject 的摘要说明。
    /// </summary>
    [Serializable]
    public  class LProject
    {
        Project _pjObj;

        /// <summary>
        /// Zero for either id gives a new, unloaded object for that part.
        /// </summary>
        public void Initialize(int pjId, int pdId)
        {
            _pjObj = (pjId == 0) ? new Project() : new Project(pjId);
            _pdObj = (pdId == 0) ? new ProjectDetail() : new ProjectDetail(pdId);
        }
        /// <summary>
        /// 得到项目明细
        /// </summary>
        /// <param name="pdId"></param>
        public void Initialize(int pdId)
        {
            // The detail has to be loaded first, because its pd_project decides which project is
            // loaded; a detail with pd_project 0 is paired with an empty project.
            _pdObj = (pdId == 0) ? new ProjectDetail() : new ProjectDetail(pdId);
            _pjObj = (_pdObj.pd_project == 0) ? new Project() : new Project(_pdObj.pd_project);
        }

        ProjectDetail _pdObj;
        /// <summary>
        /// No Initialize overload replaces this, so it stays the same object for the life of the
        /// instance.
        /// </summary>
        ProjectApproveList _paObj = new ProjectApproveList();
        public LProject()
        {
            Initialize();
        }
        public void Initialize()
        {
            Initialize(0, 0);
        }
        public Project GetProject
        {
            get { return _pjObj; }
        }
        public ProjectDetail GetProjectDetail
        {
            get { return _pdObj; }
        }
        public ProjectApproveList PaObj
        {
            get { return _paObj; }
        }
        /// <summary>
        /// 获取项目数据表
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllProject()
        {
            /// 查询所有的数据
            return _pjObj.Query();
        }
        ///// <summary>
        ///// 获取项目明细表根据项目ID
        ///// </summary>
        ///// <returns></returns>
        public DataTable GetAllProjectDetail(int prjId)
        {
            return _pdObj.GetProjectDetails(prjId);
        }

        /// <summary>
        /// 获取有效项目
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllActiveProjects()
        {
            return _pjObj.QueryActived();
        }

        ///// <summary>
        ///// 获取项目明细表根据人员Id
        ///// </summary>
        ///// <returns></returns>
        public DataTable GetAllProjectDetail(int emId, string year, string month)
        {
            // Month "0" means the whole year and goes to the two-argument overload; any other
            // string is passed on as a month.
            switch (month)
            {
                case "0"://年度
                    return this.GetAllProjectDetail(emId, year);
                default://月度
                    break;
            }
            return _pjObj.GetProjects(emId, year, month);
        }
        public DataTable GetAllProjectDetail(int emId, string year)
        {
            return _pjObj.GetProjects(emId, year);
        }

        public void Delete()
        {
            // Details are collected by the loaded project's ID before anything is deleted.
            DataTable dt = GetAllProjectDetail(this._pjObj.ID);
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each detail is reloaded by its pk_projDetail key and deleted on its own, so
                    // an error partway leaves the earlier details deleted and the project still
                    // present.
                    ProjectDetail pdmodel = new ProjectDetail(Convert.ToInt32(dr["pk_projDetail"].ToString()));
                    pdmodel.Delete();
                }
                // The project is deleted last, after all of its details.
                _pjObj.Delete();
            }
            catch (MyException)
            {
                // MyException is rethrown unchanged so its message reaches the caller; any other
                // exception is replaced below, and its own message and type are dropped.
                throw;
            }
            catch (Exception )
            {
                throw new Exception("出现异常，项目删除失败。");
            }

        }
        public void UpdateProject()
        {
            try
            {
                _pjObj.Update();
            }
            catch (MyException)
            {
                throw;
            }
            catch (Exception )
            {
                throw new Exception("出现异常，项目新增失败。");
            }
        }
        public void AddProject()
        {
            try
            {
                // The project is added first so its ID exists for each detail row's pd_project.
                _pjObj.Add();

                #region 明细录入
                ProjectDetail pdModel;
                // Errors from converting either planned date reach the caller as the generic
                // exception below.
                DateTime startDate = Convert.ToDateTime(_pjObj.pj_planStartDate);
                DateTime EndDate = Convert.ToDateTime(_pjObj.pj_planEndDate);
                pdModel = new ProjectDetail();
                pdModel.pd_project = this._pjObj.ID;
                // Year and month are stored as strings without zero padding; e.g. March becomes
                // "3".
                pdModel.pd_year = startDate.Year.ToString();
                pdModel.pd_month = startDate.Month.ToString();
                // Every generated detail row starts as monthly not submitted.
                pdModel.pd_status = ProjectDetailStatus.月度未提交;
                pdModel.Add();
                // Adds a row for each later month until year and month equal the end date's. The
                // day is never compared, so AddMonths clamping a day such as the 31st has no
                // effect. E.g. a start in November and an end in February of the next year give
                // four rows: November, December, January and February.
                while (true)
                {
                    if (startDate.Year == EndDate.Year && startDate.Month == EndDate.Month)
                        break;
                    startDate = startDate.AddMonths(1);
                    pdModel = new ProjectDetail();
                    pdModel.pd_project = this._pjObj.ID;
                    pdModel.pd_year = startDate.Year.ToString();
                    pdModel.pd_month = startDate.Month.ToString();
                    pdModel.pd_status = ProjectDetailStatus.月度未提交;
                    pdModel.Add();
                }
                #endregion
            }
            catch (MyException)
            {
                throw;
            }
            catch (Exception )
            {
                throw new Exception("出现异常，项目新增失败。");
            }
        }

        #region 审核


        /// <summary>
        /// 获取部门的通过月审的项目
        /// </summary>
        /// <returns></returns>
        public DataTable GetProjectsByDept(int depId, string year)
        {
            return _pjObj.GetProjectsByDept(depId, year);
        }

        /// <summary>
        /// 获取通过年月审的项目
        /// </summary>
        /// <returns></returns>
        public DataTable GetProjectsByYearMonth(string year, string month)
        {
            // Month "0" switches to the year-wide query.
            switch (month)
            {
                case "0"://年度
                    return this.GetProjectsByYear(year);
                default://月度
                    break;
            }
            return _pjObj.GetProjectsByYearMonth(year, month);
        }

        /// <summary>
        /// 获取有考核记录的项目
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public DataTable GetKaoHeHistoryProjectsByYearMonth(string year, string month)
        {
            // Month "0" switches to the year-wide history query.
            switch (month)
            {
                case "0"://年度
                    return this.GetKaoHeHistoryProjectsByYear(year);
                default://月度
                    break;
            }
            return _pjObj.GetKaoHeHistoryProjectsByYearMonth(year, month);
        }


        /// <summary>
        /// 获取有考核记录的项目
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public DataTable GetKaoHeHistoryProjectsByYear(string year)
        {
            return _pjObj.GetKaoHeHistoryProjectsByYear(year);
        }

        /// <summary>
        /// 根据年度查询项目
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public DataTable GetProjectsByYear(string year)
        {
            return _pjObj.GetProjectsByYear(year);
        }


        #endregion
        #region 审批

        /// <summary>
        /// 根据年月和部门列表查询项目清单
        /// </summary>
        /// <param name="deptList">部门列表</param>
        /// <param name="year">年度</param>
        /// <param name="month">月份</param>
        /// <returns>datatable</returns>
        public DataTable Get4ApproveList(ArrayList deptList, string year, string month)
        {
            // An empty department list returns an empty table with no columns, without querying.
            if (deptList.Count == 0)
                return new DataTable();

            switch (month)
            {
                case "0"://年度
                    // Year-wide approval list for the given departments.
                    return _pjObj.Get4ApproveListYear(deptList, year);
                default://月度
                    break;
            }

            return _pjObj.Get4ApproveListYearMonth(deptList, year, month);
        }

        #endregion

        #region 项目汇总

        /// <summary>
        /// 获取汇总月度的项目
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public DataTable GetSumProjectsByYearMonth(string year, string month)
        {
            // Month "0" switches to the year-wide summary.
            switch (month)
            {
                case "0"://年度
                    return this.GetSumProjectsByYear(year);
                default://月度
                    break;
            }
            return _pjObj.GetSumProjectsByYearMonth(year, month);
        }

        /// <summary>
        /// 获取汇总年度的项目
        /// </summary>
        /// <returns></returns>
        public DataTable GetSumProjectsByYear(string year)
        {
            return _pjObj.GetSumProjectsByYear(year);
        }


        #endregion
    }

}
