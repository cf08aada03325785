/*
 * Declares ViewContainer, an internal class with no members or behavior.
 */
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Ui.Containers
{
    class ViewContainer
    {
    }
}
