/*
 * Checks the chart queries of lCharts against two employees, four flows dated now and one dated
 * yesterday. One of today's flows, by the second employee, is left unfinished. _flows keeps the
 * ids of today's flows in insert order, and DbTest gives each test this data in a fresh database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Xunit;
using ZalviRo.wms.Data.Model;

namespace ZalviRo.wms.Logical.Tests
{
    /// <summary>
    /// 仓库作业看板：今天四个任务，昨天一个
    /// </summary>
    public class ChartsTests : DbTest
    {
        private int[] _flows = new int[4];

        public ChartsTests()
        {
            int zhang = Add(new Employee { em_account = "zhang", em_name = "Zhang" });
            int li = Add(new Employee { em_account = "li", em_name = "Li" });
            _flows[0] = Add(new WmsFlow { wf_type = "入库上架", wf_emp = zhang, wf_date = DateTime.Now, wf_finished = 1 });
            _flows[1] = Add(new WmsFlow { wf_type = "收货验收", wf_emp = zhang, wf_date = DateTime.Now, wf_finished = 1 });
            _flows[2] = Add(new WmsFlow { wf_type = "入库上架", wf_emp = li, wf_date = DateTime.Now });
            _flows[3] = Add(new WmsFlow { wf_type = "入库上架", wf_emp = zhang, wf_date = DateTime.Now, wf_finished = 1 });
            Add(new WmsFlow { wf_type = "出库拣货", wf_emp = li, wf_date = DateTime.Today.AddDays(-1), wf_finished = 1 });
        }

        /// <summary>
        /// With 0, 0 no paging applies; the filter keeps finished 入库上架 flows and drops the
        /// unfinished _flows[2]; pages 2 to 3 of the unfiltered list are the second and third flows
        /// by id.
        /// </summary>
        [Fact]
        public void QueryFiltersAndPagesByKey()
        {
            lCharts charts = new lCharts();
            Assert.Equal(5, charts.Query("", 0, 0).Tables[0].Rows.Count);
            Assert.Equal(new[] { _flows[0], _flows[3] }, Ids(charts.Query("wf_type#=#入库上架;wf_finished#=#1", 0, 0).Tables[0]));
            Assert.Equal(new[] { _flows[1], _flows[2] }, Ids(charts.Query("", 2, 3).Tables[0]));
        }

        /// <summary>
        /// Only today's flows count. tasks[0] counts all of them by type and tasks[1] only finished
        /// ones, so 入库上架 drops from 3 to 2. The kanban lists today's flows by id, and its third row
        /// is the unfinished one.
        /// </summary>
        [Fact]
        public void TodaysTasksByTypeAndEmployee()
        {
            lCharts charts = new lCharts();
            List<Dictionary<string, int>> tasks = charts.getTasks();
            Assert.Equal(new Dictionary<string, int> { { "入库上架", 3 }, { "收货验收", 1 } }, tasks[0]);
            Assert.Equal(new Dictionary<string, int> { { "入库上架", 2 }, { "收货验收", 1 } }, tasks[1]);
            Assert.Equal(new Dictionary<string, int> { { "Zhang", 3 }, { "Li", 1 } }, charts.getEmpTasks()[0]);
            DataTable kanban = charts.getDailyKanBanData().Tables[0];
            Assert.Equal(new[] { _flows[0], _flows[1], _flows[2], _flows[3] }, Ids(kanban));
            Assert.Equal("Li 入库上架 0", kanban.Rows[2]["emName"] + " " + kanban.Rows[2]["typeName"] + " " + kanban.Rows[2]["wf_finished"]);
        }

        /// <summary>
        /// "picking" is expected in the first row, and the count is compared as a long, the type
        /// SQLite returns for integer aggregates.
        /// </summary>
        [Fact]
        public void ErpOrdersCountedByState()
        {
            Add(new Erp_sale { es_orderNo = "S1", es_state = "shipped" });
            Add(new Erp_sale { es_orderNo = "S2", es_state = "picking" });
            Add(new Erp_sale { es_orderNo = "S3", es_state = "shipped" });
            DataTable states = new lCharts().getErpOderData().Tables[0];
            Assert.Equal("picking", states.Rows[0]["es_state"]);
            Assert.Equal(2L, states.Rows[1]["orderCnt"]);
        }
    }
}
