/*
 * Shows modal dialogs over a parent window, building a DialogViewModel from each Show overload's
 * arguments. When no owner window exists yet, dialogs are queued and Show returns CancelNo at
 * once. Assigning Parent later fires parentAssigned, whose handler shows the queued dialogs in
 * order.
 */
using Avalonia.Controls;
using Base;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bulk_Edit_Calendar_Events_WPF
{
	public class DialogManager : IDialogManager
	{
		/// <summary>
		/// Raised by the Parent setter; it carries the drain handler while dialogs wait for a
		/// window.
		/// </summary>
		private Action parentAssigned;
		private Window parent;
		public Window Parent
		{
			get => parent;
			set
			{
				parent = value;
				parentAssigned?.Invoke();
			}
		}

		private Queue<DialogViewModel> queuedDialogs = new Queue<DialogViewModel>();

		public DialogManager(Window parent)
		{
			Parent = parent;
		}

		public async Task<BECEDialogResult> Show(string title, string message, string button1text = "OK", BECEDialogResult button1Result = BECEDialogResult.OkYes, string button2text = "", BECEDialogResult button2Result = BECEDialogResult.CancelNo)
		{
			return await ShowDialog(new DialogViewModel(title, message, button1text, button1Result, button2text, button2Result));
		}

		public async Task<BECEDialogResult> Show(string message)
		{
			return await ShowDialog(new DialogViewModel("", message, "OK"));
		}

		public async Task<BECEDialogResult> Show(string title, string message, BECEDialogButtons buttons)
		{
			DialogViewModel viewModel = null;
			switch (buttons)
			{
				case BECEDialogButtons.YesNo:
					viewModel = new DialogViewModel(title, message, "Yes", BECEDialogResult.Yes, "No", BECEDialogResult.No);
					break;

				case BECEDialogButtons.OkCancel:
					viewModel = new DialogViewModel(title, message, "Ok", BECEDialogResult.OkYes, "Cancel", BECEDialogResult.CancelNo);
					break;
			}
			return await ShowDialog(viewModel);
		}

		public async Task<BECEDialogResult> Show(ShowDialogArgs showDialogArgs)
		{
			var result = new DialogViewModel(showDialogArgs.Title, showDialogArgs.Message, showDialogArgs.Button1Text, showDialogArgs.Button1Result, showDialogArgs.Button2Text, showDialogArgs.Button2Result);
			result.DontShowAgainSet = showDialogArgs.DontShowAgainSet;
			result.IsDontShowAgainVisible = showDialogArgs.IsDontShowAgainVisible;
			return await ShowDialog(result);
		}

		public async Task<BECEDialogResult> ShowDialog(DialogViewModel viewModel, Window parentWindow = null)
		{
			// The owner falls back to Parent, then to the main window of the application lifetime;
			// the cast assumes a classic desktop lifetime.
			if (parentWindow == null) parentWindow = Parent ?? (Avalonia.Application.Current.ApplicationLifetime as Avalonia.Controls.ApplicationLifetimes.IClassicDesktopStyleApplicationLifetime).MainWindow;
			if (parentWindow != null)
			{
				// The dialog window is created and shown inside the UI-thread block, so calls from
				// worker threads are marshalled there first.
				return await Common.InvokeOnUIThreadAsync(async () =>
				{
					var dialog = new Dialog(viewModel);
					var result = await dialog.ShowDialog<BECEDialogResult>(parentWindow);
					return result;
				});
			}
			else
			{
				queuedDialogs.Enqueue(viewModel);
				// Only the dialog that makes the queue non-empty subscribes the drain; later ones
				// just join the queue it will empty.
				if (queuedDialogs.Count == 1)
				{
					Action drain = null;
					parentAssigned += drain = async () =>
					{
						// With no window a dialog would only be queued again, so the drain waits for
						// one, and then runs once.
						if (Parent == null)
							return;
						parentAssigned -= drain;
						while (queuedDialogs.Count > 0)
						{
							// Each dequeued dialog re-enters ShowDialog, which now finds Parent
							// set and shows it; each dialog is awaited before the next one opens.
							var success = await ShowDialog(queuedDialogs.Dequeue());
						}
					};
				}
			}
			// Queued dialogs yield CancelNo immediately, and their real results never reach the
			// original caller.
			return BECEDialogResult.CancelNo;
		}
	}
}
