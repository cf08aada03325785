/*
 * Declares HostFactory, an internal class with no members or behavior.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Hosting
{
    class HostFactory
    {
    }
}
