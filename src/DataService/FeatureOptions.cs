/*
 * Feature settings derived from SettingsBase2 that report a constant state: IsEnabled always
 * returns true, RetryCount and BufferSize always read 0, DisplayName reads null, and every setter
 * discards its value.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace DataService
{
    public class FeatureOptions : SettingsBase2
    {
        public bool IsEnabled()
        {
            return true;
        }

        public int RetryCount
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public int BufferSize
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public string DisplayName
        {
            get
            {
                return null;
            }
            set { }
        }
    }
}
