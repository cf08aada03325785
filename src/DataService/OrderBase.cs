/*
 * OrderBase extends ActionBase with Initialize (creates its table) and Reset (clears its columns).
 */
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.SqlTypes;
using EntityLibrary;

namespace DataService
{
    public class OrderBase : ActionBase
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
