/*
 * Feature settings derived from SettingsBase2 (the settings base, ProcessorBase) that keep what is
 * set; a feature counts as enabled once it has a display name.
 */
using SettingsBase2 = DataService.ProcessorBase;
using System.Windows.Forms;
using System.ComponentModel;

namespace DataService
{
    public class FeatureOptions : SettingsBase2
    {
        private int retryCount, bufferSize;
        private string displayName;

        public bool IsEnabled()
        {
            return !string.IsNullOrEmpty(displayName);
        }

        public int RetryCount
        {
            get
            {
                return retryCount;
            }
            set
            {
                retryCount = value;
            }
        }
        public int BufferSize
        {
            get
            {
                return bufferSize;
            }
            set
            {
                bufferSize = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set { displayName = value; }
        }
    }
}
