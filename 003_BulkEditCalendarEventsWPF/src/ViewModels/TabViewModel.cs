/*
 * Base for tab view models: keeps a reference to the parent view model and a RememberSettings flag
 * that raises change notifications.
 */
namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
	public class TabViewModel : BaseViewModel
	{
		public BECEViewModel ParentViewModel { get; set; }
		private bool rememberSettings; 

		public bool RememberSettings
		{
			get { return rememberSettings; }
			set
			{
				rememberSettings = value;
				FirePropertyChanged("RememberSettings");
			}
		}
	}
}
