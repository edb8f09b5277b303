/*
 * Maps a row of project_detail, which is one month of a project identified by year, month and
 * status. Both constructors name pk_projDetail as the key column for the base class.
 * GetProjectDetails lists one project's details in key order.
 */
using System;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 项目月度明细 [project_detail]
    /// </summary>
    [Serializable]
    public class ProjectDetail : BaseModel
    {
        public int pd_project;
        public string pd_year;
        public string pd_month;
        public ProjectDetailStatus pd_status;

        public ProjectDetail() : base("project_detail", "pk_projDetail") { }
        public ProjectDetail(int id) : base("project_detail", "pk_projDetail", id) { }

        public DataTable GetProjectDetails(int prj)
        {
            return DbHelper.ExecuteDataTable("select * from project_detail where pd_project = @prj order by pk_projDetail", "@prj", prj);
        }
    }
}
