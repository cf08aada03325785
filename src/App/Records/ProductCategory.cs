/*
 * Extends Product with a CategoryName string that stays null until assigned.
 */
namespace App.Records {
    public class ProductCategory : Product
    {
        public string CategoryName
        {
            get;
            set;
        }
    }
}
