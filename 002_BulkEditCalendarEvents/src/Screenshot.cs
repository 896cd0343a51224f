using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Base;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// A picture of a form as it is drawn at the moment it is taken, saved as PNG.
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
			form.DrawToBitmap(bitmap, new Rectangle(0, 0, form.Width, form.Height));
			return new Screenshot(bitmap);
		}

		public void Save(string path)
		{
			bitmap.Save(path, ImageFormat.Png);
		}
	}
}
