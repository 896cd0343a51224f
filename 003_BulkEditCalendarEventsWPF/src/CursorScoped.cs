/*
 * Sets a cursor through a caller-supplied setter on creation, using the wait cursor when none is
 * given, and sets Cursor.Default on disposal.
 */
using Avalonia.Input;
using System;

namespace Bulk_Edit_Calendar_Events_WPF
{
	public class CursorScoped : IDisposable
	{
		private Cursor oldCursor = Cursor.Default;
		private Action<Cursor> SetCursor;

		public CursorScoped(Action<Cursor> setCursor, Cursor cursor = null)
		{
			SetCursor = setCursor;
			if (cursor == null)
			{
				SetCursor?.Invoke(new Cursor(StandardCursorType.Wait));
			}
			else
			{
				SetCursor?.Invoke(cursor);
			}
		}

		public void Dispose()
		{
			SetCursor?.Invoke(oldCursor);
		}
	}
}
