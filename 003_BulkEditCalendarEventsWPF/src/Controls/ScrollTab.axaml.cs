using System.Collections.ObjectModel;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia;
using Avalonia.Controls.Shapes;
using Avalonia.Media;
using Avalonia.Layout;

namespace Bulk_Edit_Calendar_Events_WPF.Controls
{
    public class ScrollTab : UserControl
    {
        // This UserControl has two parameters that are to be specified when it is used: Buttons and ScrollableContent.
        // ScrollableContent is shown in the scrollable area, while Buttons are shown in a horizontal row below it.
        // In addition to those two parameters is the third: RememberLastSettings, which is bound to the "Remember last used settings" check box. If left blank, it defaults to false.

        public ObservableCollection<object> ScrollableContent { get; set; } = new ObservableCollection<object>();
        /// <summary>
        /// Both collections start empty, never null, so the ItemsControls always have a list to
        /// bind to even when nothing is supplied.
        /// </summary>
        public ObservableCollection<object> Buttons { get; set; } = new ObservableCollection<object>();
        public ScrollTab()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Registered as direct properties so XAML can assign them. The markup binds them by
        /// ElementName=ScrollTab, which must match the root Name.
        /// </summary>
        public static readonly DirectProperty<ScrollTab, ObservableCollection<object>> ScrollableContentProperty =
            AvaloniaProperty.RegisterDirect<ScrollTab, ObservableCollection<object>>(nameof(ScrollableContent), o => o.ScrollableContent, (o, v) => o.ScrollableContent = v);

        public static readonly DirectProperty<ScrollTab, ObservableCollection<object>> ButtonsProperty =
            AvaloniaProperty.RegisterDirect<ScrollTab, ObservableCollection<object>>(nameof(Buttons), o => o.Buttons, (o, v) => o.Buttons = v);

        /// <summary>
        /// A styled property, so the check box binding can read and write it. When unset it stays
        /// false.
        /// </summary>
        public static readonly StyledProperty<bool> RememberLastSettingsProperty =
            AvaloniaProperty.Register<ScrollTab, bool>(nameof(RememberLastSettings));

        public bool RememberLastSettings
        {
            get => GetValue(RememberLastSettingsProperty);
            set => SetValue(RememberLastSettingsProperty, value);
        }
    }
}
