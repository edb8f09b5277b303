using System;
using System.Data;
using ZalviRo.wms.Data.Model;

namespace ZalviRo.wms.Logical
{
	/// <summary>
	/// LFile 的摘要说明。
	/// </summary>
	[Serializable]
	public class LFile
	{
		Filesmgr _obj;

		public LFile()
		{
			Initialize();
		}

		public Filesmgr GetFilesmgr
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
			_obj = (id==0)?new Filesmgr():new Filesmgr(id);
		}
		public void Initialize()
		{
			Initialize(0);
		}
	}
}
