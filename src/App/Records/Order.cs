/*
 * Adds parameterless Refresh and Reset to TableBase; OrderDetail builds on this class.
 */
namespace App.Records {
    public class Order : TableBase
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
