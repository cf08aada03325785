/*
 * Feature settings derived from ProcessorBase (the settings base) that keep what is
 * set; a feature counts as enabled once it has a display name.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace DataService
{
    public class FeatureOptions : ProcessorBase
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
