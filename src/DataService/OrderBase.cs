/*
 * OrderBase extends ActionBase with Initialize and Reset, and both bodies are empty.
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
        }


        public void Reset()
        {
        }

    }
}
