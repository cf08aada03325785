/*
 * Supplies inherited Reset and Commit calls; NoInlining keeps each one a separate call frame.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EntityLibrary;

namespace DataService
{
	public class DataRecordHandler : ActionBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			ClearColumns();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Commit()
		{
			Insert();
		}
	}
}
