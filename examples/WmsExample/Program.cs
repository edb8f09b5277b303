/*
 * Runs the main logic classes once against the configured database. It builds the schema when no
 * tables exist, adds two employees and signs one in. It then creates a project and prints its
 * month details, records flows, and prints a filtered, paged slice of them. LoginInfo.UserId, set
 * by the sign-in, becomes the project owner and each flow's employee, so sign-in must come before
 * those steps.
 */
using System;
using System.Data;
using System.IO;
using ZalviRo.Data;
using ZalviRo.Utils;
using ZalviRo.wms.Data.Model;
using ZalviRo.wms.Logical;

namespace WmsExample
{
    /// <summary>
    /// 示例：数据库见 App.config，为空时按 dwms4.sql 建表
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // sqlite_master lists every schema object, so a count of zero means an empty file and
            // the whole script runs; later runs keep the existing rows.
            if (Convert.ToInt32(DbHelper.ExecuteScalar("select count(*) from sqlite_master")) == 0)
                DbHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dwms4.sql")));

            LEmployee lem = new LEmployee();
            string[] accounts = { "zhangsan", "lisi" };
            foreach (string account in accounts)
            {
                lem.Initialize();
                lem.GetEmployee.em_account = account;
                lem.GetEmployee.em_name = account;
                lem.GetEmployee.em_passwd = Util.Encrypt("123456");
                lem.AddEmployee();
            }
            foreach (DataRow r in lem.GetAllActiveData().Tables[0].Rows)
                Console.WriteLine("employee {0}: {1}", r["id"], r["em_account"]);

            // Login takes the plain password while the stored one went through Util.Encrypt; if it
            // fails, UserId keeps its previous value.
            if (lem.Login("zhangsan", "123456"))
                LoginInfo.UserId = lem.GetEmployee.ID;
            Console.WriteLine("signed in: {0}", LoginInfo.UserId);

            LProject lp = new LProject();
            lp.GetProject.pj_name = "new warehouse";
            lp.GetProject.pj_emp = LoginInfo.UserId;
            lp.GetProject.pj_planStartDate = new DateTime(2026, 11, 15);
            lp.GetProject.pj_planEndDate = new DateTime(2027, 1, 10);
            lp.AddProject();
            foreach (DataRow r in lp.GetAllProjectDetail(lp.GetProject.ID).Rows)
                Console.WriteLine("project {0} detail {1}-{2}: {3}", lp.GetProject.ID, r["pd_year"], r["pd_month"], (ProjectDetailStatus)Convert.ToInt32(r["pd_status"]));

            string[] types = { "收货验收", "入库上架", "入库上架", "入库上架" };
            foreach (string type in types)
            {
                WmsFlow flow = new WmsFlow();
                flow.wf_type = type;
                flow.wf_emp = LoginInfo.UserId;
                flow.wf_date = DateTime.Now;
                flow.wf_finished = 1;
                flow.Add();
            }
            // Filters are column#operator#value terms joined by ';'; the arguments 1, 2 select the
            // first two matches in id order.
            DataSet tasks = new lCharts().Query("wf_type#=#入库上架;wf_finished#=#1", 1, 2);
            foreach (DataRow r in tasks.Tables[0].Rows)
                Console.WriteLine("task {0}: {1} {2}", r["id"], r["wf_type"], r["wf_date"]);
        }
    }
}
