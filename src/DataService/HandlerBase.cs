/*
 * HandlerBase extends ActionBase with Initialize (creates its table) and Reset (clears its columns).
 */
using System.Data.SqlClient;
using EntityLibrary;

namespace DataService
{
    public class HandlerBase : ActionBase
    {
        public void Initialize()
        {
            CreateTable();
        }
        public void Reset()
        {
            ClearColumns();
        }

    }
}
