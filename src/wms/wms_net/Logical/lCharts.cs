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



        public List<Dictionary<string,int>> getTasks()
        {
            List<Dictionary<string, int>> res = new List<Dictionary<string, int>>();
            DataTable dt = wmsFlow.getTodayTaskSum();
            Dictionary<string, int> typca = new Dictionary<string, int>();
            Dictionary<string, int> typfc = new Dictionary<string, int>();
            foreach (DataRow r in dt.Rows)
            {
                typca.Add(r["typeName"].ToString(), Convert.ToInt32(r["taskCnt"].ToString()));
                typfc.Add(r["typeName"].ToString(), Convert.ToInt32(r["finishedCnt"].ToString()));
            }
            res.Add(typca);
            res.Add(typfc);
            return res;
        }

        public List<Dictionary<string, int>> getEmpTasks()
        {
            List<Dictionary<string, int>> res = new List<Dictionary<string, int>>();
            Dictionary<string, int> typca = new Dictionary<string, int>();
            Dictionary<string, int> typfc = new Dictionary<string, int>();
            DataTable dt = wmsFlow.getTodayEmpTaskSum();
            foreach (DataRow r in dt.Rows)
            {
                typca.Add(r["emName"].ToString(), Convert.ToInt32(r["taskCnt"].ToString()));
            }
            res.Add(typca);
            res.Add(typfc);
            return res;
        }

        public List<Dictionary<string, int>> getLocData()
        {
            List<Dictionary<string, int>> res = new List<Dictionary<string, int>>();
            Dictionary<string, int> typca = new Dictionary<string, int>();
            typca.Add("收货验收", 100);
            typca.Add("入库上架", 300);
            typca.Add("出库拣货", 200);
            typca.Add("集货装车", 30);
            typca.Add("盘点采集", 600);
            Dictionary<string, int> typfc = new Dictionary<string, int>();
            typfc.Add("收货验收", 0);
            typfc.Add("入库上架", 20);
            typfc.Add("出库拣货", 10);
            typfc.Add("集货装车", 0);
            typfc.Add("盘点采集", 100);
            res.Add(typca);
            res.Add(typfc);
            return res;
        }
    }
}
