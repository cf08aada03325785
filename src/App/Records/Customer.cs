/*
 * Adds parameterless Refresh and Reset to TableBase; CustomerContact derives from this class.
 */
namespace App.Records {
    public class Customer : TableBase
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
