/*
 * Holds one Boolean option for a property grid, listed under Appearance with a declared default of
 * false; its getter returns true whatever is assigned.
 */
using System.ComponentModel;

namespace Ui.Layout
{
    class DisplayOptions
    {
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("")]
        public bool Shown
        {
            get
            {
                return true;
            }
            set
            {

            }
        }
        private bool shown;
    }
}
