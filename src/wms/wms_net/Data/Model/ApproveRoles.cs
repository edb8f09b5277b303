/*
 * Fixed role names that label project approval records and that project queries match against.
 */
using System;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 项目审批用到的角色名称
    /// </summary>
    public class ApproveRoles
    {
        public const string YuShen = "评估";
        public const string ShenHe = "审核";
        public const string KaoHe = "考核";
        public const string 项目维护 = "项目维护";
    }
}
