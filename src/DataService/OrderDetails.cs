/*
 * OrderDetails adds plain column properties to OrderBase. Following the region note, each property
 * is named after its column unless that column name cannot be used as a C# identifier.
 */
using System;

namespace DataService
{
    public class OrderDetails : OrderBase
    {
        #region 列名,通常列名也是属性名，但是如果列名不符合成为类属性的名称时，将反映为以下属性名

        public int Priority { set; get; }
        public int Quantity { set; get; }
        public int Rank { set; get; }
        /// <summary>
        /// StartDate and EndDate default to DateTime.MinValue, and nothing here checks that EndDate
        /// falls after StartDate.
        /// </summary>
        public DateTime StartDate { set; get; }
        public DateTime EndDate { set; get; }
        public string Title { set; get; }
        public string Description { set; get; }
        public string Remark { set; get; }
        public string Summary { set; get; }
        public string Label { set; get; }
        public string Code { set; get; }
        public string Tag { set; get; }
        public string Keyword { set; get; }
        public string Alias { set; get; }
        public string Comment { set; get; }

        #endregion
    }

}
