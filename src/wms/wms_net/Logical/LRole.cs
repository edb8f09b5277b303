using System;
using System.Data;
using ZalviRo.wms.Data.Model;

namespace ZalviRo.wms.Logical
{
	/// <summary>
	/// LRole 的摘要说明。
	/// </summary>
	[Serializable]
	public class LRole
	{
		Role _obj;
		public LRole()
		{
			Initialize();
		}

		public Role GetRole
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
		public DataSet GetAllActiveData()
		{
			return _obj.QueryActived();
		}

		/// <summary>
		/// 初始化实体类
		/// </summary>
		/// <param name="id"></param>
		public void Initialize(int id)
		{
			_obj = (id==0)?new Role():new Role(id);
		}
		public void Initialize()
		{
			Initialize(0);
		}

	}
}
