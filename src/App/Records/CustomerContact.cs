/*
 * Adds Email and Phone strings, both null until assigned, to everything Customer carries.
 */
namespace App.Records {
    public class CustomerContact : Customer
    {
        public string Email
        {
            get;
            set;
        }

        public string Phone
        {
            get;
            set;
        }
    }
}
