/*
 * QueryRecord is a ServiceBase with flag, filter and sort columns and a list of child records.
 * Query fills Children with the rows its WHERE clause picks.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DataService
{
    public class QueryRecord : ServiceBase
    {
        /// <summary>
        /// Children starts as null rather than an empty list, so callers must check it before
        /// iterating.
        /// </summary>
        public List<QueryRecord> Children = null;
        /// <summary>
        /// The clause runs as given; values are its parameters @p0, @p1, ...
        /// </summary>
        public void Query(string strWhereClause, int type, params int[] values)
        {
            Children = Select<QueryRecord>(strWhereClause, values);
        }
        #region 列名,通常列名也是属性名，但是如果列名不符合成为类属性的名称时，将反映为以下属性名
        public bool IsActive { set; get; }
        public bool IsVisible { set; get; }
        public bool IsEnabled { set; get; }
        public bool IsLocked { set; get; }
        public string Filter { set; get; }
        public string Sort { set; get; }

        #endregion
    }
}
