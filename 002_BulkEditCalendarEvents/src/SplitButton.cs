using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bulk_Edit_Calendar_Events
{
	/// <summary>
	/// A button with a drop-down arrow. A click anywhere on it opens SplitMenuStrip below it. It
	/// shows the text of the menu's first item, not the text the designer gives it.
	/// </summary>
	public class SplitButton : Button
	{
		public ContextMenuStrip SplitMenuStrip { get; } = new ContextMenuStrip();

		public SplitButton()
		{
			SplitMenuStrip.ItemAdded += (sender, args) => base.Text = SplitMenuStrip.Items[0].Text;
		}

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = SplitMenuStrip.Items.Count > 0 ? SplitMenuStrip.Items[0].Text : ""; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			SplitMenuStrip.Show(this, new Point(0, Height));
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			int x = Width - 14, y = Height / 2 - 2;
			using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
				pevent.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
		}
	}
}
