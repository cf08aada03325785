/*
 * Adds parameterless Refresh and Reset to TableBase; SupplierDetail derives from this class.
 */
namespace App.Records {
    public class Supplier : TableBase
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
