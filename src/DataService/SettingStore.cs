/*
 * Indexed string settings on top of ProcessorBase: GetValue gives what SetValue put at an index
 * (null where nothing was set), and a store counts as enabled once it has a key.
 */
namespace DataService
{
    public class SettingStore: ProcessorBase
    {
        private string key, displayName;
        private System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();

        public bool IsEnabled()
        {
            return !string.IsNullOrEmpty(key);
        }

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string GetValue(int index)
        {
            return index >= 0 && index < values.Count ? values[index] : null;
        }
        public void SetValue(int index, string value)
        {
            while (values.Count <= index)
                values.Add(null);
            values[index] = value;
        }
    }
}
