/*
 * Extends Employee with a Content string that stays null until assigned.
 */
namespace App.Records {
    public class EmployeeNote : Employee
    {
        public string Content
        {
            get;
            set;
        }
    }
}
