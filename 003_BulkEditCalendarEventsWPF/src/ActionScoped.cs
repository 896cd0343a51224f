/*
 * Runs one action when created and another when disposed, so a using block brackets a change.
 */
using System;

namespace Bulk_Edit_Calendar_Events_WPF
{
	public class ActionScoped : IDisposable
	{
		private readonly Action disposeAction;

		public ActionScoped(Action onConstruct, Action onDispose)
		{
			disposeAction = onDispose;
			onConstruct?.Invoke();
		}

		public void Dispose()
		{
			disposeAction?.Invoke();
		}
	}
}
