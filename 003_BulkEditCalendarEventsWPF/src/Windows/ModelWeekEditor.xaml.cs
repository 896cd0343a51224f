/*
 * Provides the model-week editor dialog for a ModelWeekViewModel. It supplies the view model with
 * a screenshot handler, a way to close with a result, and a picker that returns an XML file path
 * for saving or opening.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Platform.Storage;
using System.Linq;
using System.Threading.Tasks;
using Base;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;

namespace Bulk_Edit_Calendar_Events_WPF.Windows
{
    public class ModelWeekEditor : Window
    {
        public ModelWeekEditor()
        {
            InitializeComponent();
        }

        public ModelWeekEditor(ModelWeekViewModel modelWeekViewModel) : this()
        {
            DataContext = modelWeekViewModel;
            modelWeekViewModel.TakeScreenshot += TakeScreenshot;

            modelWeekViewModel.CloseDialog += (result) => Close(result);
            // Assigned rather than subscribed, so it replaces any chooser set earlier.
            modelWeekViewModel.ChooseXmlFile = ChooseXmlFile;
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Save (true) or open (false) dialog for a model-week XML file; null when cancelled.
        /// </summary>
        private async Task<string> ChooseXmlFile(bool save)
        {
            FilePickerFileType xml = new FilePickerFileType("XML Files") { Patterns = new[] { "*.xml" } };
            // Saving suggests a timestamped name such as "Model Week (2024.01.31.09.05.00).xml";
            // opening takes the first file picked. The result is also null when the picked file
            // has no local file-system path.
            IStorageFile file = save
                ? await StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions { SuggestedFileName = $"Model Week ({System.DateTime.Now:yyyy.MM.dd.HH.mm.ss}).xml", FileTypeChoices = new[] { xml } })
                : (await StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions { FileTypeFilter = new[] { xml } })).FirstOrDefault();
            return file?.TryGetLocalPath();
        }

        private Screenshot TakeScreenshot()
        {
            return Screenshot.TakeScreenshot(this);
        }
    }
}
