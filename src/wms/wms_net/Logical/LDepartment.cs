/*
 * Wraps one Department model object for page code. The constructors pick an empty or an id-loaded
 * Department, and each query method forwards to that object, so results depend on what Initialize
 * last loaded.
 */
using System;
using System.Data;
using ZalviRo.wms.Data.Model;
using ZalviRo.Utils;

namespace ZalviRo.wms.Logical
{
	/// <summary>
	/// LDepartment 摘要说明
	/// </summary>
	[Serializable]
	public class LDepartment
	{
		Department _obj;

		public LDepartment()
		{
			Initialize();
		}
		public LDepartment(int depId)
		{
			Initialize(depId);
		}
		public Department GetDepartment
		{
			get{ return _obj;}
		}

		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <returns></returns>
		public DataSet GetAllData()
		{
			return _obj.Query();
		}

		/// <summary>
		/// 获取有效数据表
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllActiveData()
		{
			DataTable dt = _obj.QuerywithMaster();
			dt.Columns.Add("typeName");
			return dt;
		}

		/// <summary>
		/// 初始化实体类
		/// </summary>
		/// <param name="id"></param>
		public void Initialize(int id)
		{
			// An id of 0 gives a new, unloaded Department; any other value is passed to the
			// loading constructor.
			_obj = (id==0)?new Department():new Department(id);
		}
		public void Initialize()
		{
			Initialize(0);
		}

		public DataTable GetEmployees()
		{
			return _obj.QueryMembers();
		}


        /// <summary>
		/// 根据地址获取仓库部门信息
		/// </summary>
		/// <param name="mgrAddress"></param>
		/// <returns></returns>
		public DataTable getWareHouse(string mgrAddress)
		{

            LogHelper.debug(typeof(LDepartment), "get whare houses by address: " + mgrAddress);

			// Filters by the given address and by the warehouse department type.
			return GetDepartment.getDepts(mgrAddress,enumDepartmentType.仓库);
		}	
	}
}
