/*
 * Maps a project_approve_list row: for one project detail (pa_detail), which employee gave which
 * kind of approval (pa_type), with what result and on what date.
 */
using System;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 项目审批记录 [project_approve_list]，pa_type 为 ApproveRoles 中的名称
    /// </summary>
    [Serializable]
    public class ProjectApproveList : BaseModel
    {
        public int pa_detail;
        public int pa_emp;
        public string pa_type;
        public string pa_result;
        public DateTime pa_date;

        public ProjectApproveList() : base("project_approve_list") { }
    }
}
