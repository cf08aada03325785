/*
 * The session a viewer control belongs to; the control only declares a field of this type.
 */
namespace ChmBuilder
{
    public class Session
    {
    }
}
