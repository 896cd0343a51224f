using Avalonia;
using Avalonia.Controls;
using Avalonia.Media.Imaging;
using Base;

namespace Bulk_Edit_Calendar_Events_WPF
{
    public class Screenshot : IScreenshot
    {
        public RenderTargetBitmap Bitmap { get; set; }

        public static Screenshot TakeScreenshot(Window window)
        {
            // The bounds are truncated to whole pixels at the window's logical size, so 800.7
            // becomes 800. Width and Height are unset (NaN) on a window sized to its content.
            var rtb = new RenderTargetBitmap(new PixelSize((int)window.Bounds.Width, (int)window.Bounds.Height));
            rtb.Render(window);

            return new Screenshot()
            {
                Bitmap = rtb
            };
        }

        public void Save(string saveLocation)
        {
            Bitmap.Save(saveLocation);
        }
    }
}
