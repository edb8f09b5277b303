/*
 * Maps a row of the erp_sale order table. getKanBanOrdersByState returns one row per es_state with
 * its order count in orderCnt, inside a DataSet whose single table holds the result.
 */
using System;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// ERP 销售订单 [erp_sale]
    /// </summary>
    [Serializable]
    public class Erp_sale : BaseModel
    {
        public string es_orderNo;
        public string es_state;
        public DateTime es_date;

        public Erp_sale() : base("erp_sale") { }

        /// <summary>
        /// 各状态的订单数
        /// </summary>
        public DataSet getKanBanOrdersByState()
        {
            return DbHelper.ExecuteDataSet("select es_state, count(*) as orderCnt from erp_sale group by es_state order by es_state");
        }
    }
}
