/*
 * Adds parameterless Refresh and Reset to TableBase; EmployeeNote derives from this class.
 */
namespace App.Records {
    public class Employee : TableBase
    {
        public void Refresh()
        {
            RefreshValues();
        }

        public void Reset()
        {
            ResetValues();
        }
    }
}
