/*
 * Maps a row of the wms_flow task table and builds today's dashboards from it. All three queries
 * share TodaySql and QueryToday, which bind a window from local midnight today to midnight
 * tomorrow. They differ only in grouping: by task type, by employee name, or one row per task.
 */
using System;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 仓库作业任务 [wms_flow]，wf_type 为作业类型(收货验收、入库上架等)
    /// </summary>
    [Serializable]
    public class WmsFlow : BaseModel
    {
        /// <summary>
        /// The range is half-open, so a task at 23:59 today counts and one at midnight tomorrow
        /// does not.
        /// </summary>
        private const string TodaySql = " where f.wf_date >= @today and f.wf_date < @tomorrow";

        public string wf_type;
        public int wf_emp;
        public DateTime wf_date;
        public int wf_finished;

        public WmsFlow() : base("wms_flow") { }

        private DataSet QueryToday(string sql)
        {
            // DateTime.Today is read twice, so a call made exactly at midnight could bind bounds
            // from two different days.
            return DbHelper.ExecuteDataSet(sql, "@today", DateTime.Today, "@tomorrow", DateTime.Today.AddDays(1));
        }

        /// <summary>
        /// 今日各类型任务数及完成数
        /// </summary>
        public DataTable getTodayTaskSum()
        {
            // finishedCnt is the sum of wf_finished over each type's tasks for the day.
            return QueryToday("select f.wf_type as typeName, count(*) as taskCnt, sum(f.wf_finished) as finishedCnt from wms_flow f" + TodaySql + " group by f.wf_type").Tables[0];
        }

        /// <summary>
        /// 今日各员工任务数
        /// </summary>
        public DataTable getTodayEmpTaskSum()
        {
            // The inner join drops tasks with no matching employee row, which getTodayKanban keeps
            // through its left join. Employees who share a name are merged into one row.
            return QueryToday("select e.em_name as emName, count(*) as taskCnt from wms_flow f join employee e on e.id = f.wf_emp" + TodaySql + " group by e.em_name").Tables[0];
        }

        /// <summary>
        /// 今日任务看板：类型、员工、状态
        /// </summary>
        public DataSet getTodayKanban()
        {
            return QueryToday("select f.id, f.wf_type as typeName, e.em_name as emName, f.wf_finished, f.wf_date from wms_flow f left join employee e on e.id = f.wf_emp" + TodaySql + " order by f.wf_date, f.id");
        }
    }
}
