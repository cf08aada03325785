/*
 * Holds layout data for panels: a column-width array filled from the PanelSlot enum and a set of
 * panel and feature flags. Both constructors run InitColumnWidths, and the long one then passes
 * its eighteen values to ApplySettings in the same order. Every flag property returns true
 * unconditionally.
 */
using System;

namespace DataExchange
{
    public class ViewLayout
    {
        /// <summary>
        /// Public and replaceable by callers; after construction it has one entry per PanelSlot
        /// member, so 20 entries.
        /// </summary>
        public int[] ColumnWidths;

        /// <summary>
        /// Enum.GetValues returns a PanelSlot[], and the runtime allows casting it to int[] because
        /// the enum's underlying type is int. The result is {0, 1, ..., 19}, so each entry equals
        /// its own index rather than a width.
        /// </summary>
        private void InitColumnWidths()
        { 
            ColumnWidths = (int[])Enum.GetValues(typeof(ViewLayout.PanelSlot));
        }
        public ViewLayout()
        {
            this.InitColumnWidths();
        }

        /// <summary>
        /// ": this()" runs first, so ColumnWidths is filled before ApplySettings receives the
        /// arguments. Callers must pass the values in the order of the parameter list, because
        /// nothing checks their positions.
        /// </summary>
        public ViewLayout(int nMain, int nPropertTab, int nTreeTab, int nRapidBar, int nProperty, int nExraProperty, int nEventReminder, int nSign, int nSignInBus, int nArchive, int nDirectory, int nAutoPlay, int nIndex, int nSearch, int nEnableReview, int nEnbaleAnnotation, int nEnableAutoShowCtrl, int nReadOnly)
            :this()
        {
            ApplySettings(nMain, nPropertTab, nTreeTab, nRapidBar, nProperty, nExraProperty, nEventReminder, nSign, nSignInBus,
                    nArchive, nDirectory, nAutoPlay, nIndex, nSearch, nEnableReview, nEnbaleAnnotation, nEnableAutoShowCtrl, nReadOnly);
        }

        public void ApplySettings(int nMain, int nPropertTab, int nTreeTab, int nRapidBar, int nProperty, int nExraProperty, int nEventReminder, int nSign, int nSignInBus, 
                        int nArchive, int nDirectory, int nAutoPlay, int nIndex, int nSearch, int nEnableReview, int nEnbaleAnnotation, int nEnableAutoShowCtrl, int nReadOnly)
        {
        }

        /// <summary>
        /// Returns true no matter which values were given to the constructor or to ApplySettings.
        /// The same holds for every property below, including IsReadOnly.
        /// </summary>
        public bool HasMain
        {
            get
            {
                return true;
            }
        }
        public bool HasPropertyTab
        {
            get
            {
                return true;
            }
        }
        public bool HasTreeTab
        {
            get
            {
                return true;
            }
        }
        public bool HasRapidBar
        {
            get
            {
                return true;
            }
        }
        public bool HasProperty
        {
            get
            {
                return true;
            }
        }
        public bool HasExtraProperty
        {
            get
            {
                return true;
            }
        }
        public bool HasEventReminder
        {
            get
            {
                return true;
            }
        }
        public bool HasSign
        {
            get
            {
                return true;
            }
        }
        public bool HasSignInBus
        {
            get
            {
                return true;
            }
        }
        public bool HasArchive
        {
            get
            {
                return true;
            }
        }
        public bool HasDirectory
        {
            get
            {
                return true;
            }
        }
        public bool HasAutoPlay
        {
            get
            {
                return true;
            }
        }
        public bool HasIndex
        {
            get
            {
                return true;
            }
        }
        public bool HasSearch
        {
            get
            {
                return true;
            }
        }
        public bool HasReview
        {
            get
            {
                return true;
            }
        }
        public bool HasAnnotation
        {
            get
            {
                return true;
            }
        }
        public bool HasAutoShowCtrl
        {
            get
            {
                return true;
            }
        }
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Twenty members numbered 0 to 19 in declaration order. Adding, removing or reordering
        /// members changes both the length and the values of ColumnWidths.
        /// </summary>
        public enum PanelSlot
        {
            Slot0,
            Slot1,
            Slot2,
            Slot3,
            Slot4,
            Slot5,
            Slot6,
            Slot7,
            Slot8,
            Slot9,
            Slot10,
            Slot11,
            Slot12,
            Slot13,
            Slot14,
            Slot15,
            Slot16,
            Slot17,
            Slot18,
            Slot19,
        }
    }
}
