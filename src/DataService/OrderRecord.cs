/*
 * OrderRecord holds one order's status codes, identifiers, payment details, operator and
 * timestamps as plain auto-properties with no logic between them. Each property has Category,
 * Description and ReadOnly attributes from System.ComponentModel, which a Windows Forms
 * PropertyGrid uses to group and display it. The numeric prefixes ("1.Status" through "5.Time")
 * make the grid's alphabetical category sort follow that order. ReadOnly(true) stops editing only
 * in such a grid, and code can still set every property. Attach adds the order to an export.
 */
using System;
using System.ComponentModel;
using EntityLibrary;

namespace DataService
{
    /// <summary>
    /// 表 com_order 的实体类
    /// </summary>
    public class OrderRecord
    {
        /// <summary>
        /// The Description is empty on every property, so a grid shows no help text for any of
        /// them.
        /// </summary>
        [Category("1.Status"), Description("")]
        [ReadOnly(true)]
        public int StatusCode { get; set; }
        [ReadOnly(true), Category("1.Status"), Description("")]
        public int StatusFlag { get; set; }
        /// <summary>
        /// 预约编号
        /// </summary>
        [Category("2.Order"), Description(""), ReadOnly(true)]
        public string OrderId { get; set; }
        /// <summary>
        /// 外部交易编码
        /// </summary>
        [Category("2.Order"), Description(""), ReadOnly(true)]
        public string OrderNumber { get; set; }
        /// <summary>
        /// PaymentAmount and PaymentCount are plain ints with no range check, so zero or negative
        /// values are accepted as given.
        /// </summary>
        [Description(""), ReadOnly(true), Category("3.Payment")]
        public int PaymentAmount { get; set; }
        [Description(""), ReadOnly(true), Category("3.Payment")]
        public int PaymentCount { get; set; }
        [ReadOnly(true), Category("3.Payment"), Description("")]
        public string PaymentMethod { get; set; }
        [Description(""), Category("3.Payment"), ReadOnly(true)]
        public string PaymentCurrency { get; set; }
        [Description(""), ReadOnly(true), Category("3.Payment")]
        public string PaymentReference { get; set; }
        [ReadOnly(true), Category("3.Payment"), Description("")]
        public string PaymentCard { get; set; }
        [Description(""), ReadOnly(true), Category("3.Payment")]
        public string PaymentAccount { get; set; }
        [ReadOnly(true), Category("3.Payment"), Description("")]
        public string PaymentProvider { get; set; }
        [Category("3.Payment"), Description(""), ReadOnly(true)]
        public string PaymentToken { get; set; }
        [Description(""), ReadOnly(true), Category("3.Payment")]
        public string PaymentNote { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        [ReadOnly(true), Description(""), Category("4.Operator")]
        public string OperatorId { get; set; }
        [ReadOnly(true), Category("4.Operator"), Description("")]
        public string OperatorName { get; set; }
        [ReadOnly(true), Description(""), Category("4.Operator")]
        public string OperatorBranch { get; set; }
        /// <summary>
        /// 预约时间
        /// </summary>
        [Category("5.Time"), ReadOnly(true), Description("")]
        public DateTime OrderTime { get; set; }
        /// <summary>
        /// These are value-type DateTime properties, so one that is never assigned reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [ReadOnly(true), Description(""), Category("5.Time")]
        public DateTime CreatedTime { get; set; }
        [Description(""), Category("5.Time"), ReadOnly(true)]
        public DateTime PaidTime { get; set; }
        [Description(""), Category("5.Time"), ReadOnly(true)]
        public DateTime UpdatedTime { get; set; }
        [Description(""), Category("5.Time"), ReadOnly(true)]
        public DateTime ExpiresTime { get; set; }
        [ReadOnly(true), Description(""), Category("5.Time")]
        public DateTime ClosedTime { get; set; }


        /// <summary>
        /// Adds this order to the orders of the export coll, once.
        /// </summary>
        public void Attach(DataExportSettings coll)
        {
            if (!coll.Orders.Contains(this))
                coll.Orders.Add(this);
        }

    }


}
