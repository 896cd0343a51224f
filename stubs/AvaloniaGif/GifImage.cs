// Stands in for the AvaloniaGif package (not served by any registry): only the GifImage.SourceStream
// attached property the new UI uses. It shows the image's first frame; it does not animate.
using System.IO;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media.Imaging;

namespace AvaloniaGif
{
    public class GifImage : AvaloniaObject
    {
        public static readonly AttachedProperty<Stream> SourceStreamProperty =
            AvaloniaProperty.RegisterAttached<GifImage, Image, Stream>("SourceStream");

        static GifImage()
        {
            SourceStreamProperty.Changed.AddClassHandler<Image>((image, e) =>
                image.Source = e.NewValue is Stream stream ? new Bitmap(stream) : null);
        }

        public static Stream GetSourceStream(Image image) => image.GetValue(SourceStreamProperty);

        public static void SetSourceStream(Image image, Stream value) => image.SetValue(SourceStreamProperty, value);
    }
}
