/*
 * Indexed string settings on top of ProcessorBase: GetValue returns null for any index, while
 * SetValue and the Key and DisplayName setters discard their input, and IsEnabled always reports
 * true.
 */
namespace DataService
{
    public class SettingStore: ProcessorBase
    {
        public bool IsEnabled()
        {
            return true;
        }

        public string Key
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public string DisplayName
        {
            get { return null; }
            set { }
        }

        public string GetValue(int index)
        {
            return null;
        }
        public void SetValue(int index, string value)
        {
        }
    }
}
