/*
 * Holds shared helpers that open a URL on any OS, run delegates on the Avalonia UI thread, and
 * turn a tab view model into JSON. The serializer pairs Serialize.SerializeObject with a private
 * contract resolver. That resolver drops view-model links, delegates and observable collections
 * before anything is written.
 */
using Avalonia.Threading;
using Base;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Bulk_Edit_Calendar_Events_WPF
{
	public static class Common
	{
		public static void OpenURLForAnyPlatform(string url)
		{
			// Process.Start with a bare URL can throw where shell execution is off. The catch then
			// hands the URL to the OS's own opener, and an unrecognised OS rethrows the original
			// error.
			try
			{
				Process.Start(url);
			}
			catch
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				{
					// cmd treats an unescaped & as a command separator, which would cut a query
					// string short; ^& keeps it literal.
					url = url.Replace("&", "^&");
					Process.Start(new ProcessStartInfo("cmd", $"/c start {url}") { CreateNoWindow = true });
				}
				else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					Process.Start("xdg-open", url);
				}
				else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
				{
					Process.Start("open", url);
				}
				else
				{
					throw;
				}
			}
		}

		public static async Task InvokeOnUIThreadAsync(Func<Task> thingToInvoke)
		{
			// On the UI thread the delegate runs inline with no dispatcher hop. From any other
			// thread it is posted to the dispatcher and awaited, so the returned task finishes
			// only after the delegate has.
			if (Dispatcher.UIThread.CheckAccess())
			{
				await thingToInvoke();
			}
			else
			{
				await Dispatcher.UIThread.InvokeAsync(async () => await thingToInvoke());
			}
		}

		public static async Task<T> InvokeOnUIThreadAsync<T>(Func<Task<T>> thingToInvoke)
		{
			if (Dispatcher.UIThread.CheckAccess())
			{
				return await thingToInvoke();
			}
			else
			{
				return await Dispatcher.UIThread.InvokeAsync(async () => await thingToInvoke());
			}
		}

		public static async Task InvokeOnUIThreadAsync(Action thingToInvoke)
		{
			if (Dispatcher.UIThread.CheckAccess())
			{
				thingToInvoke();
			}
			else
			{
				await Dispatcher.UIThread.InvokeAsync(() => thingToInvoke());
			}
		}

		public static string SerializeTabVM(TabViewModel tabViewModel)
		{
			try
			{
				return Serialize.SerializeObject(tabViewModel, new VMSerializationContractResolver());
			}
			catch (Exception ex)
			{
				// Failures come back as a descriptive string rather than an exception, so callers
				// always receive text.
				return $"Error serializing TabVM: ({ex.GetType()}) {ex.Message}";
			}
		}

		private class VMSerializationContractResolver : DefaultContractResolver
		{
			private readonly IEnumerable<Type> ignoredPropTypes = new[] {
				typeof(BECEViewModel),
				typeof(Delegate),
				typeof(System.Collections.ObjectModel.ObservableCollection<>)
			};

			private readonly IEnumerable<Type> ignoredDeclaringTypes = new[] {
				typeof(BaseViewModel)
			};

			/// <summary>
			/// Removes a property when the types from GetInheritedTypes for its type meet the
			/// ignored list, or when its generic definition is listed, as with
			/// ObservableCollection&lt;string&gt;. It then removes every property declared directly
			/// on BaseViewModel.
			/// </summary>
			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
			{
				var props = base.CreateProperties(type, memberSerialization).ToList();
				// first remove things that claim to inherit from a type that we want to ignore
				props.RemoveAll(p => p.PropertyType.GetInheritedTypes().Intersect(ignoredPropTypes).Any()
				// and then remove anything that is a generic type that we want to ignore
				 || (p.PropertyType.IsGenericType && ignoredPropTypes.Contains(p.PropertyType.GetGenericTypeDefinition())));
				props.RemoveAll(p => ignoredDeclaringTypes.Contains(p.DeclaringType)); // remove anything that we want to ignore the entire type, not the property type
				return props;
			}
		}
	}
}
