/*
 * ActionBase subtype whose Start and Stop open and close the connection its statements share.
 */
namespace DataService
{
    public class HandlerBase2 : EntityLibrary.ActionBase
    {
        public void Start()
        {
            Open();
        }
        public void Stop()
        {
            Close();
        }
    }
}
