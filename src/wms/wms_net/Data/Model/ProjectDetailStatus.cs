using System;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 项目月度明细状态：未提交 → 已提交 → 已评估 → 月审通过
    /// </summary>
    public enum ProjectDetailStatus
    {
        月度未提交 = 0,
        月度已提交 = 1,
        月度已评估 = 2,
        月审通过 = 3
    }
}
