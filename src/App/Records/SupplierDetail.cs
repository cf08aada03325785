/*
 * Holds one supplier item's values as auto-properties on top of Supplier, from which it inherits
 * Refresh and Reset.
 */
namespace App.Records {
	using System;

    public class SupplierDetail : Supplier
    {
        public int Weight
        {
            get;
            set;
        }

        public int Sequence2
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue until assigned; Weight and Sequence2
        /// likewise read 0.
        /// </summary>
        public DateTime ShippedOn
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

        public string Unit
        {
            get;
            set;
        }

        public string Color
        {
            get;
            set;
        }

        public string Size2
        {
            get;
            set;
        }

        public string Barcode
        {
            get;
            set;
        }

        public string Brand
        {
            get;
            set;
        }

        public string Model
        {
            get;
            set;
        }

        public string Serial
        {
            get;
            set;
        }

        /// <summary>
        /// The getter returns the stored array itself, so writing into the returned bytes changes
        /// this record's photo. Clone the array before storing or after reading to keep a separate
        /// copy. It is null until assigned.
        /// </summary>
        public byte[] Photo
        {
            get;
            set;
        }
    }
}
