/*
 * Holds one account's values as plain auto-properties and inherits Refresh and Reset by deriving
 * from Record.
 */
namespace App.Records {
	using System;

    public class Account : Record
    {
        public int Id
        {
            get;
            set;
        }

        public int ParentId
        {
            get;
            set;
        }

        /// <summary>
        /// All four dates are non-nullable, so an unassigned one reads as DateTime.MinValue, not
        /// null. Id and ParentId likewise read 0 until set.
        /// </summary>
        public DateTime CreatedOn
        {
            get;
            set;
        }

        public DateTime UpdatedOn
        {
            get;
            set;
        }

        public DateTime OpenedOn
        {
            get;
            set;
        }

        public DateTime ClosedOn
        {
            get;
            set;
        }

        public string Code2
        {
            get;
            set;
        }

        public string Holder
        {
            get;
            set;
        }

        public string Note
        {
            get;
            set;
        }
    }
}
