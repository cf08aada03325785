/*
 * Holds one order line's values as auto-properties and inherits Order's Refresh and Reset.
 */
namespace App.Records {
	using System;

    public class OrderDetail: Order
    {
        public int Quantity5
        {
            get;
            set;
        }

        public int Sequence4
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable like DeliveredOn, so each reads as DateTime.MinValue until assigned, while
        /// the int properties read 0.
        /// </summary>
        public DateTime ShippedOn
        {
            get;
            set;
        }

        public DateTime DeliveredOn
        {
            get;
            set;
        }

        public string Reference
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }

        public string Status4
        {
            get;
            set;
        }
    }
}
