/*
 * ActionBase subtype whose Start and Stop open and close the connection its statements share.
 */
namespace DataService
{
    public class ProcessorBase : EntityLibrary.ActionBase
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
