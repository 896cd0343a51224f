using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// A picture of a form as it is shown at the moment it is taken, saved as PNG.
	/// </summary>
	public class Screenshot : IScreenshot
	{
		private readonly Bitmap bitmap;

		private Screenshot(Bitmap bitmap)
		{
			this.bitmap = bitmap;
		}

		public static IScreenshot TakeScreenshot(Form form)
		{
			var bitmap = new Bitmap(form.Width, form.Height);
			// Mono's DrawToBitmap paints the form without its controls, so a form on screen is
			// copied from the screen.
			if (form.Visible)
				using (var graphics = Graphics.FromImage(bitmap))
					graphics.CopyFromScreen(form.Location, Point.Empty, form.Size);
			else
				form.DrawToBitmap(bitmap, new Rectangle(0, 0, form.Width, form.Height));
			return new Screenshot(bitmap);
		}

		public void Save(string path)
		{
			bitmap.Save(path, ImageFormat.Png);
		}
	}
}
