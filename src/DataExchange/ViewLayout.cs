/*
 * Holds layout data for panels: a column-width array filled from the PanelSlot enum and a set of
 * panel and feature flags. Both constructors run InitColumnWidths, and the long one then passes
 * its eighteen values to ApplySettings in the same order. Each flag property returns whether
 * its own value, at the same position, is non-zero.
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
        private int[] flags = new int[18];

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
        public ViewLayout(int nMain, int nPropertyTab, int nTreeTab, int nRapidBar, int nProperty, int nExtraProperty, int nEventReminder, int nSign, int nSignInBus, int nArchive, int nDirectory, int nAutoPlay, int nIndex, int nSearch, int nEnableReview, int nEnableAnnotation, int nEnableAutoShowCtrl, int nReadOnly)
            :this()
        {
            ApplySettings(nMain, nPropertyTab, nTreeTab, nRapidBar, nProperty, nExtraProperty, nEventReminder, nSign, nSignInBus,
                    nArchive, nDirectory, nAutoPlay, nIndex, nSearch, nEnableReview, nEnableAnnotation, nEnableAutoShowCtrl, nReadOnly);
        }

        public void ApplySettings(int nMain, int nPropertyTab, int nTreeTab, int nRapidBar, int nProperty, int nExtraProperty, int nEventReminder, int nSign, int nSignInBus, 
                        int nArchive, int nDirectory, int nAutoPlay, int nIndex, int nSearch, int nEnableReview, int nEnableAnnotation, int nEnableAutoShowCtrl, int nReadOnly)
        {
            flags = new int[] { nMain, nPropertyTab, nTreeTab, nRapidBar, nProperty, nExtraProperty, nEventReminder, nSign, nSignInBus,
                    nArchive, nDirectory, nAutoPlay, nIndex, nSearch, nEnableReview, nEnableAnnotation, nEnableAutoShowCtrl, nReadOnly };
        }

        /// <summary>
        /// True when the matching value given to the constructor or to ApplySettings is non-zero;
        /// false for all after the parameterless constructor. The same holds for every property below.
        /// </summary>
        public bool HasMain
        {
            get
            {
                return flags[0] != 0;
            }
        }
        public bool HasPropertyTab
        {
            get
            {
                return flags[1] != 0;
            }
        }
        public bool HasTreeTab
        {
            get
            {
                return flags[2] != 0;
            }
        }
        public bool HasRapidBar
        {
            get
            {
                return flags[3] != 0;
            }
        }
        public bool HasProperty
        {
            get
            {
                return flags[4] != 0;
            }
        }
        public bool HasExtraProperty
        {
            get
            {
                return flags[5] != 0;
            }
        }
        public bool HasEventReminder
        {
            get
            {
                return flags[6] != 0;
            }
        }
        public bool HasSign
        {
            get
            {
                return flags[7] != 0;
            }
        }
        public bool HasSignInBus
        {
            get
            {
                return flags[8] != 0;
            }
        }
        public bool HasArchive
        {
            get
            {
                return flags[9] != 0;
            }
        }
        public bool HasDirectory
        {
            get
            {
                return flags[10] != 0;
            }
        }
        public bool HasAutoPlay
        {
            get
            {
                return flags[11] != 0;
            }
        }
        public bool HasIndex
        {
            get
            {
                return flags[12] != 0;
            }
        }
        public bool HasSearch
        {
            get
            {
                return flags[13] != 0;
            }
        }
        public bool HasReview
        {
            get
            {
                return flags[14] != 0;
            }
        }
        public bool HasAnnotation
        {
            get
            {
                return flags[15] != 0;
            }
        }
        public bool HasAutoShowCtrl
        {
            get
            {
                return flags[16] != 0;
            }
        }
        public bool IsReadOnly
        {
            get
            {
                return flags[17] != 0;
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
