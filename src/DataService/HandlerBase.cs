/*
 * HandlerBase extends ActionBase with Initialize and Reset, and both are empty.
 */
using System.Data.SqlClient;
using EntityLibrary;

namespace DataService
{
    public class HandlerBase : ActionBase
    {
        public void Initialize()
        {
        }
        public void Reset()
        {
        }

    }
}
