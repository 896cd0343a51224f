/*
 * Shows the donation dialog for a DonationViewModel. While it is open it becomes the shared dialog
 * manager's parent, so messages attach to it. On closing it restores the previous parent and saves
 * whether the window should appear again.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Base;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using System.ComponentModel;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class Donation : Window
    {
        public Donation()
        {
            InitializeComponent();
        }

        public Donation(DonationViewModel donationViewModel) : this()
        {
            DataContext = donationViewModel;

            DialogManager dialogManager = CommonBase.DialogManager as DialogManager;
            Window previousParent = dialogManager.Parent;
            dialogManager.Parent = this;

            Closing += (object sender, WindowClosingEventArgs args) =>
            {
                // Ticking "don't show again" turns the window off for later startups.
                Base.Settings.Instance.ShowDonationWindow = !donationViewModel.DontShowAgain;
                Base.Settings.SaveSettings();
                dialogManager.Parent = previousParent;
            };

            donationViewModel.CloseDialog += (result) => Close(result);
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
