/*
 * ActionBase subtype whose Start and Stop both return immediately without effect.
 */
namespace DataService
{
    public class HandlerBase2 : EntityLibrary.ActionBase
    {
        public void Start()
        {
        }
        public void Stop()
        {
        }
    }
}
