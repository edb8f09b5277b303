/*
 * Supplies figures for the daily dashboard. The inherited Query runs against a new WmsFlow from
 * getModel, while the kanban and task methods use the wmsFlow field created with the object. The
 * ERP order figures come from a fresh Erp_sale.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalviRo.wms.Data.Model;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Logical
{
    [Serializable]
    public class lCharts : lbase
    {
        WmsFlow wmsFlow = new WmsFlow();
        public lCharts() { }

        protected override BaseModel getModel()
        {
            return new WmsFlow();
        }

        public DataSet getDailyKanBanData()
        {
            return wmsFlow.getTodayKanban();
        }

        public DataSet getErpOderData()
        {
            Erp_sale es = new Erp_sale();
            return es.getKanBanOrdersByState();
        }



        /// <summary>
        /// Returns two dictionaries keyed by typeName: index 0 holds taskCnt and index 1 holds
        /// finishedCnt. A repeated typeName makes Dictionary.Add throw ArgumentException, and a
        /// null count becomes an empty string that Convert.ToInt32 rejects with FormatException.
        /// </summary>
        public List<Dictionary<string,int>> getTasks()
        {
            List<Dictionary<string, int>> res = new List<Dictionary<string, int>>();
            DataTable dt = wmsFlow.getTodayTaskSum();
            Dictionary<string, int> taskCounts = new Dictionary<string, int>();
            Dictionary<string, int> finishedCounts = new Dictionary<string, int>();
            foreach (DataRow r in dt.Rows)
            {
                taskCounts.Add(r["typeName"].ToString(), Convert.ToInt32(r["taskCnt"].ToString()));
                finishedCounts.Add(r["typeName"].ToString(), Convert.ToInt32(r["finishedCnt"].ToString()));
            }
            res.Add(taskCounts);
            res.Add(finishedCounts);
            return res;
        }

        /// <summary>
        /// Keyed by emName and filled only from taskCnt; the second dictionary is returned without
        /// entries, which keeps the two-element list shape of getTasks.
        /// </summary>
        public List<Dictionary<string, int>> getEmpTasks()
        {
            List<Dictionary<string, int>> res = new List<Dictionary<string, int>>();
            Dictionary<string, int> taskCounts = new Dictionary<string, int>();
            Dictionary<string, int> finishedCounts = new Dictionary<string, int>();
            DataTable dt = wmsFlow.getTodayEmpTaskSum();
            foreach (DataRow r in dt.Rows)
            {
                taskCounts.Add(r["emName"].ToString(), Convert.ToInt32(r["taskCnt"].ToString()));
            }
            res.Add(taskCounts);
            res.Add(finishedCounts);
            return res;
        }

        /// <summary>
        /// Returns literal counts for five fixed labels, not read from any query, in the same
        /// layout of a task dictionary followed by a finished dictionary.
        /// </summary>
        public List<Dictionary<string, int>> getLocData()
        {
            List<Dictionary<string, int>> res = new List<Dictionary<string, int>>();
            Dictionary<string, int> taskCounts = new Dictionary<string, int>();
            taskCounts.Add("收货验收", 100);
            taskCounts.Add("入库上架", 300);
            taskCounts.Add("出库拣货", 200);
            taskCounts.Add("集货装车", 30);
            taskCounts.Add("盘点采集", 600);
            Dictionary<string, int> finishedCounts = new Dictionary<string, int>();
            finishedCounts.Add("收货验收", 0);
            finishedCounts.Add("入库上架", 20);
            finishedCounts.Add("出库拣货", 10);
            finishedCounts.Add("集货装车", 0);
            finishedCounts.Add("盘点采集", 100);
            res.Add(taskCounts);
            res.Add(finishedCounts);
            return res;
        }
    }
}
