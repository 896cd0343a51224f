using System;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// Shows a cursor (the wait cursor unless one is given) until disposed, then the default one.
	/// </summary>
	public class CursorScoped : IDisposable
	{
		private readonly Action<Cursor> setCursor;

		public CursorScoped(Action<Cursor> setCursor, Cursor cursor = null)
		{
			this.setCursor = setCursor;
			setCursor?.Invoke(cursor ?? Cursors.WaitCursor);
		}

		public void Dispose()
		{
			setCursor?.Invoke(Cursors.Default);
		}
	}
}
