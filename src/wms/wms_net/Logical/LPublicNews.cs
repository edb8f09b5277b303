/*
 * Serves news and notice listings from one PublicNews record set up by Initialize, where an id of
 * 0 means a new empty object.
 */
using System;
using System.Data;
using ZalviRo.wms.Data.Model;
namespace ZalviRo.wms.Logical
{
    [Serializable]
    public class LPublicNews
    {
        private PublicNews _obj;
        public LPublicNews()
        {
            Initialize();
        }
        public PublicNews GetPublicNews
        {
            get { return _obj; }
        }

        public DataSet GetAllData()
        {
            return _obj.Query();
        }

        public DataSet GetAllActiveData()
        {
            return _obj.QueryActived();
        }

        public void Initialize(int id)
        {
            _obj = id == 0 ? new PublicNews() : new PublicNews(id);
        }

        public void Initialize()
        {
            Initialize(0);
        }

        /// <summary>
        /// Runs on a new Authority rather than _obj, so it ignores which news record is loaded.
        /// </summary>
        public DataTable QueryPublicInfomation()
        {
            return new Authority().QueryPublicInfomation();
        }

        /// <summary>
        /// Filters by the given authority id through the current PublicNews object.
        /// </summary>
        public DataTable QueryNews(int auth)
        {
            
            return _obj.QueryByAuth(auth);
        }

        public DataTable QueryTopCatagory()
        {
            return _obj.QueryTopCatagory();
        }


        public DataTable QueryMarqueen()
        {
            return _obj.QueryMarqueen();
        }
    }
}
