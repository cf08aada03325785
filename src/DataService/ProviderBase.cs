/*
 * ActionBase subtype whose Start and Stop return immediately and change nothing.
 */
namespace DataService
{
    public class ProviderBase : EntityLibrary.ActionBase
    {
        public void Start()
        {
        }
        public void Stop()
        {
        }
    }
}
