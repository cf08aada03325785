/*
 * A store component of the viewer control, cleared and handed the control's name when a viewer
 * session ends. Nothing in the code puts anything into it, so Clear has nothing to remove.
 */
using System.ComponentModel;

namespace PinyinConversion
{
    public class CardStore : Component
    {
        public string OwnerName;

        public void Clear()
        {
        }
    }
}
