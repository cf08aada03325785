/*
 * ActionBase subtype whose Start and Stop return immediately without side effects.
 */
namespace DataService
{
    public class ReceiverBase : EntityLibrary.ActionBase
    {
        public void Start()
        {
        }
        public void Stop()
        {
        }
    }
}
