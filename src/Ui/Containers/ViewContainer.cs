/*
 * Declares ViewContainer, an internal class with no members or behavior.
 */

namespace Ui.Containers
{
    class ViewContainer
    {
    }
}
