/*
 * Adds parameterless Refresh and Reset to TableBase; ProductCategory derives from this class.
 */
namespace App.Records {
    public class Product : TableBase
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
