/*
 * ServiceBase extends ActionBase with Initialize and Reset, and both are empty.
 */
using System.Data.SqlClient;
using EntityLibrary;

namespace DataService
{
    public class ServiceBase : ActionBase
    {
        public void Initialize()
        {
        }
        public void Reset()
        {
        }
    }
}
