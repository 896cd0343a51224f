using System.Drawing;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// A text box that shows WaterMarkText in WaterMarkColor while it is empty and not focused. The
	/// watermark is painted over the box, so Text never holds it.
	/// </summary>
	public class WaterMarkTextBox : TextBox
	{
		private string waterMarkText = "";
		private Color waterMarkColor = Color.Gray;

		public WaterMarkTextBox()
		{
			WaterMark.RepaintOnChange(this);
		}

		public string WaterMarkText
		{
			get { return waterMarkText; }
			set { waterMarkText = value; Invalidate(); }
		}

		public Color WaterMarkColor
		{
			get { return waterMarkColor; }
			set { waterMarkColor = value; Invalidate(); }
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			// WM_PAINT: the box has drawn itself, so the watermark goes on top.
			if (m.Msg == 0x000F)
				WaterMark.Draw(this, waterMarkText, waterMarkColor, Multiline ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
		}
	}

	/// <summary>
	/// The same for the multi-line description box.
	/// </summary>
	public class WaterMarkRichTextBox : RichTextBox
	{
		private string waterMarkText = "";
		private Color waterMarkColor = Color.Gray;

		public WaterMarkRichTextBox()
		{
			WaterMark.RepaintOnChange(this);
		}

		public string WaterMarkText
		{
			get { return waterMarkText; }
			set { waterMarkText = value; Invalidate(); }
		}

		public Color WaterMarkColor
		{
			get { return waterMarkColor; }
			set { waterMarkColor = value; Invalidate(); }
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == 0x000F)
				WaterMark.Draw(this, waterMarkText, waterMarkColor, TextFormatFlags.WordBreak);
		}
	}

	internal static class WaterMark
	{
		/// <summary>
		/// The watermark shows or hides when the text or the focus changes.
		/// </summary>
		public static void RepaintOnChange(TextBoxBase box)
		{
			System.EventHandler repaint = (sender, e) => box.Invalidate();
			box.TextChanged += repaint;
			box.Enter += repaint;
			box.Leave += repaint;
		}

		public static void Draw(TextBoxBase box, string text, Color color, TextFormatFlags flags)
		{
			if (box.TextLength > 0 || box.Focused || string.IsNullOrEmpty(text))
				return;
			using (var graphics = box.CreateGraphics())
			{
				TextRenderer.DrawText(graphics, text, box.Font, new Rectangle(1, 1, box.ClientSize.Width - 2, box.ClientSize.Height - 2), color, box.BackColor, flags | TextFormatFlags.NoPadding);
			}
		}
	}
}
