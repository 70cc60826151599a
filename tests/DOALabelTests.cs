using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DOALibrary;
using Xunit;

public class DOALabelTests
{
	// A label on a form: a blue caption on white, red while hovered
	static DOALabel Show(int width, int height)
	{
		var label = new DOALabel { Size = new Size(width, height), Text = "Hi", BackColor = Color.White, ForeColor = Color.Blue, DimmedColor = Color.Red };
		new Form().Controls.Add(label);
		return label;
	}

	// Paints the label once and returns its pixels
	static Bitmap Paint(DOALabel label)
	{
		var bmp = new Bitmap(label.Width, label.Height);
		label.DrawToBitmap(bmp, label.ClientRectangle);
		return bmp;
	}

	// The bounds of the pixels that are not the background (or that are of one colour), empty when there are none
	static Rectangle Ink(Bitmap bmp, Color? only = null)
	{
		Rectangle ink = Rectangle.Empty;
		for (int y = 0; y < bmp.Height; y++)
			for (int x = 0; x < bmp.Width; x++)
				if (only == null ? bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb() : bmp.GetPixel(x, y).ToArgb() == only.Value.ToArgb())
					ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
		return ink;
	}

	[Fact]
	public void CaptionIsDimmedWhileHovered()
	{
		var label = Show(200, 40);
		label.Font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold);
		Assert.Equal(Color.White.ToArgb(), Paint(label).GetPixel(0, 0).ToArgb());
		Action<Color, Color> shows = (shown, hidden) =>
		{
			Bitmap bmp = Paint(label);
			Assert.False(Ink(bmp, shown).IsEmpty);
			Assert.True(Ink(bmp, hidden).IsEmpty);
		};
		// Raises a mouse event as the framework does
		Action<string> raise = name => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { EventArgs.Empty });
		shows(Color.Blue, Color.Red);
		raise("OnMouseEnter");
		shows(Color.Red, Color.Blue);
		raise("OnMouseLeave");
		shows(Color.Blue, Color.Red);
	}

	[Theory]
	[InlineData(DOALabel.TextAlignment.Left)]
	[InlineData(DOALabel.TextAlignment.Center)]
	[InlineData(DOALabel.TextAlignment.Right)]
	public void CaptionIsPlacedForItsOwnSize(DOALabel.TextAlignment align)
	{
		var label = Show(200, 40);
		label.TextAlign = align;
		// The first paint, then the first after a Text change
		foreach (string text in new[] { "Hello", "Hello Hello Hello" })
		{
			label.Text = text;
			Rectangle ink = Ink(Paint(label));
			int left = ink.Left, right = label.Width - ink.Right;
			Assert.InRange(align == DOALabel.TextAlignment.Left ? left : align == DOALabel.TextAlignment.Right ? right : left - right, -2, 4);
			Assert.InRange(ink.Top + ink.Bottom - label.Height, -4, 4);
		}
	}

	[Theory]
	[InlineData(DOALabel.MoveType.RightToLeft, -2, 0)]
	[InlineData(DOALabel.MoveType.DownToUp, 0, -2)]
	[InlineData(DOALabel.MoveType.LeftToRight, 2, 0)]
	[InlineData(DOALabel.MoveType.UpToDown, 0, 2)]
	public void CaptionScrollsAndComesBackFromTheOppositeEdge(DOALabel.MoveType move, int dx, int dy)
	{
		var label = Show(60, 60);
		label.Moving = move;
		label.MovingActive = true;
		// The edge of the caption that leads away from the edge it comes in from
		Func<Rectangle, Point> trail = ink => new Point(dx < 0 ? ink.Right : ink.Left, dy < 0 ? ink.Bottom : ink.Top);
		// Raises a timer tick as the timer does, then paints
		Func<Rectangle> tick = () =>
		{
			typeof(DOALabel).GetMethod("tm_MovingActive_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { null, EventArgs.Empty });
			return Ink(Paint(label));
		};
		Point before = trail(Ink(Paint(label)));
		Assert.Equal(new Point(before.X + dx, before.Y + dy), trail(tick()));
		// Scrolls it out past the far edge, then counts the blank ticks until it comes back
		for (int ticks = 0; !tick().IsEmpty && ticks < 100; ticks++)
		{
		}
		int blank = 0;
		Rectangle back;
		while ((back = tick()).IsEmpty && blank < 100)
			blank++;
		Assert.InRange(blank, 0, 8);
		Point edge = trail(back);
		Assert.Equal(dx + dy < 0 ? 60 : 0, dx != 0 ? edge.X : edge.Y);
	}

	[Fact]
	public void MovingActiveOffThenOnResumesTheSameDirection()
	{
		var label = Show(200, 40);
		label.Moving = DOALabel.MoveType.LeftToRight;
		label.MovingActive = true;
		label.MovingActive = false;
		label.MovingActive = true;
		// Shows the form and runs its message loop for half a second
		Action run = () =>
		{
			label.FindForm().Show();
			for (var clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < 500; )
				Application.DoEvents();
		};
		run();
		int before = Ink(Paint(label)).Left;
		// The timer's ticks repaint the label, each tick moves the caption
		run();
		int after = Ink(Paint(label)).Left;
		Assert.True(after > before + 2);
	}

	[Fact]
	public void FormsDesignerGetsDOALabelDesigner()
	{
		Assert.IsType<DOALabelDesigner>(TypeDescriptor.CreateDesigner(new DOALabel(), typeof(IDesigner)));
	}
}
