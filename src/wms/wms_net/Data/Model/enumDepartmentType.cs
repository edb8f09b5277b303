/*
 * Kinds of department stored in dept_type and filtered by getDepts.
 */
using System;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 部门类型
    /// </summary>
    public enum enumDepartmentType
    {
        部门 = 0,
        仓库 = 1
    }
}
