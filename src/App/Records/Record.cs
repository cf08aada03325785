/*
 * Adds parameterless Refresh and Reset to TableBase; Account derives from this class.
 */
namespace App.Records {
    public class Record : TableBase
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
