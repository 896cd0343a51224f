using Avalonia.Controls;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Base;

namespace Bulk_Edit_Calendar_Events_WPF
{
	public static class ExtensionMethods
	{
		public static Task<BECEDialogResult> ShowDialog(this Window window)
		{
			// Uses the DialogManager's Parent as owner, so CommonBase.DialogManager must be a
			// DialogManager. Before the main window is up (or when Parent is hidden), the first shown
			// window, e.g. the loading screen, owns it: ShowDialog refuses a null or hidden owner.
			Window owner = (Base.CommonBase.DialogManager as DialogManager).Parent;
			if (owner == null || !owner.IsVisible)
				owner = (Avalonia.Application.Current.ApplicationLifetime as Avalonia.Controls.ApplicationLifetimes.IClassicDesktopStyleApplicationLifetime).Windows.FirstOrDefault(w => w.IsVisible && w != window);
			return window.ShowDialog<BECEDialogResult>(owner);
		}

		public static Avalonia.Media.Color Convert(this Color color)
		{
			return Avalonia.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		/// <summary>
		/// Returns a named KnownColor when one has exactly the same ARGB, so Red stays "Red".
		/// Otherwise it returns an unnamed colour. When several known colours share a value, the
		/// first in enum order wins.
		/// </summary>
		public static Color Convert(this Avalonia.Media.Color color)
		{
			var curColor = Color.FromArgb(color.A, color.R, color.G, color.B);
			// The lookup is rebuilt on every call.
			var allColors = System.Enum.GetValues(typeof(KnownColor))
				 .Cast<KnownColor>()
				 .Select(Color.FromKnownColor)
				 .ToLookup(c => c.ToArgb());
			var knownColors = allColors[curColor.ToArgb()];
			if (knownColors.Any()) return knownColors.First();
			else return curColor;
		}
	}
}
