/*
 * ActionBase subtype whose Start and Stop return immediately, doing nothing.
 */
namespace DataService
{
    public class ProcessorBase : EntityLibrary.ActionBase
    {
        public void Start()
        {
        }
        public void Stop()
        {
        }
    }
}
