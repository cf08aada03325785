/*
 * Declares BootstrapHelper, an internal class with no members or behavior.
 */
namespace Bootstrap
{
    class BootstrapHelper
    {
    }
}
