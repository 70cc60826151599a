using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;

namespace DOALibrary
{
	// This control can display a text you can make it move in several way (shaking, from right to left etc.
	[Designer(typeof(DOALabelDesigner))]
	public class DOALabel : DOAShape
	{
		#region Properties

		// Specify the text alignement (Left, Center, Right)
		public enum TextAlignment
		{
			Left,
			Center,
			Right
		}

		// Specify the text movement (None, or the direction in which the text scrolls)
		public enum MoveType
		{
			None,
			RightToLeft,
			DownToUp,
			LeftToRight,
			UpToDown
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tm_MovingActive;

		// Handle the text movement
		protected MoveType _moving = MoveType.None;

		// Handle the text alignment
		protected TextAlignment _textAlign = TextAlignment.Center;

		// A boolean member for knowing if the text has to be drawn with the dimmed color
		protected bool _isSelected = false;

		// A color member for the Dimmed Color
		Color _dimmedColor = Color.LightGray;

		// Declared variables for position of the returned text
		protected int pointX = 0;
		protected int pointY = 0;
		protected Rectangle iRect = new Rectangle();
		protected Rectangle txtRect = new Rectangle();

		// Set by each tick, so that only the tick's paint moves the text
		protected bool _tick = false;

		// The caption for the control
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				Invalidate();
			}
		}

		// Font for the text
		public override System.Drawing.Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				Invalidate();
			}
		}

		// ForeColor property gets or sets the foreground color for the control.
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				Invalidate();
			}
		}

		// The DimmedColor property gets or sets the color used while the mouse is over the control

		[Description("Dimmed Color"), Category("Appearance")]
		[Bindable(true)]
		public Color DimmedColor
		{
			get { return _dimmedColor; }
			set
			{
				_dimmedColor = value;
				Invalidate();
			}
		}

		[Bindable(true), Category("Behavior")]
		[DefaultValue(MoveType.None), Description("Text movement")]
		public MoveType Moving
		{
			get { return _moving; }
			set
			{
				_moving = value;
				Invalidate();
			}
		}

		// The TextAlignment property gets or sets the text alignment
		[Bindable(true), Category("Appearance")]
		[DefaultValue(TextAlignment.Center)]
		[Description("Text alignment (Left, Right or Center), only with Moving None")]
		public TextAlignment TextAlign
		{
			get { return _textAlign; }
			set
			{
				_textAlign = value;
				Invalidate();
			}
		}

		// MovingActive property gets or sets whether the text can move or not
		[Description("Active the text movement"), Category("Behavior")]
		[Bindable(true)]
		[DefaultValue(false)]
		public bool MovingActive
		{
			get { return tm_MovingActive.Enabled; }
			set
			{
				tm_MovingActive.Enabled = value;
				Invalidate();
			}
		}

		#endregion Properties

		#region Constructor

		public DOALabel()
		{
			// This call is required
			InitializeComponent();

			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			UpdateStyles();
			Update();
			Refresh();
		}
		#endregion Constructor

		#region Disposing Methods

		// Do not modify the Dispose method
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Disposing Methods

		#region Private Methods

		// Do Not modify the InitializeComponent method
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tm_MovingActive = new System.Windows.Forms.Timer(this.components);
			this.tm_MovingActive.Enabled = false;
			this.tm_MovingActive.Tick += new System.EventHandler(this.tm_MovingActive_Tick);
			this.tm_MovingActive.Interval = 100;
		}
		#endregion Private Methods

		#region Protected Methods

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			iRect = this.ClientRectangle;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			iRect = this.ClientRectangle;
			DrawText(pe);
		}

		protected void DrawText(PaintEventArgs pe)
		{
			pe.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			SizeF sfText = pe.Graphics.MeasureString(this.Text, this.Font);

			// The measured width is truncated by the cast, so one pixel is added to keep the
			// layout rectangle from being narrower than the text, which would make DrawString wrap
			// or clip it.
			txtRect.Size = new Size((int)sfText.Width + 1, (int)sfText.Height);
			switch (_moving)
			{
				case MoveType.None:
					NoMove();
					break;
				case MoveType.RightToLeft:
					MoveRightToLeft();
					break;
				case MoveType.DownToUp:
					MoveDownToUp();
					break;
				case MoveType.LeftToRight:
					MoveLeftToRight();
					break;
				case MoveType.UpToDown:
					MoveUpToDown();
					break;
			}
			_tick = false;

			txtRect.Location = new Point(pointX, pointY);
			Brush foreBrush = new SolidBrush(ForeColor);
			Brush dimmedBrush = new SolidBrush(_dimmedColor);

			if (_isSelected)
				pe.Graphics.DrawString(this.Text, this.Font, dimmedBrush, txtRect);
			else
				pe.Graphics.DrawString(this.Text, this.Font, foreBrush, txtRect);
			foreBrush.Dispose();
			dimmedBrush.Dispose();
		}

		protected void NoMove()
		{
			switch (_textAlign)
			{
				case TextAlignment.Left:
					pointX = iRect.X;
					break;
				case TextAlignment.Center:
					// Centres horizontally, e.g. a width of 100 and text width 41 gives pointX 29;
					// the result goes negative when the text is wider than the control.
					pointX = (iRect.Width - txtRect.Width) / 2;
					break;
				case TextAlignment.Right:
					pointX = iRect.Width - txtRect.Width;
					break;
			}
			pointY = (iRect.Height - txtRect.Height) / 2;
		}

		protected void MoveRightToLeft()
		{
			// Wraps once the text is fully past the left edge: with a 100 pixel wide client and 40
			// pixel text, pointX falls to -42, then restarts at 100.
			if (pointX < -txtRect.Width)
			{
				pointX = iRect.X + iRect.Width;
			}
			else if (_tick)
			{
				// Each tick moves the text 2 pixels; at the 100 ms tick interval that is about 20
				// pixels per second.
				pointX -= 2;
			}
			pointY = (iRect.Height - txtRect.Height) / 2;
		}

		protected void MoveDownToUp()
		{
			pointX = (iRect.Width - txtRect.Width) / 2;

			if (pointY < -txtRect.Height)
			{
				pointY = iRect.Y + iRect.Height;
			}
			else if (_tick)
			{
				pointY -= 2;
			}
		}

		protected void MoveLeftToRight()
		{
			if (pointX > iRect.X + iRect.Width)
			{
				pointX = iRect.X - txtRect.Width;
			}
			else if (_tick)
			{
				pointX += 2;
			}
			pointY = (iRect.Height - txtRect.Height) / 2;
		}

		protected void MoveUpToDown()
		{
			pointX = (iRect.Width - txtRect.Width) / 2;
			if (pointY > iRect.Y + iRect.Height)
			{
				pointY = iRect.Y - txtRect.Height;
			}
			else if (_tick)
			{
				pointY += 2;
			}
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
			// While hovered, the text is drawn with DimmedColor instead of ForeColor.
			_isSelected = true;
			Invalidate();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			_isSelected = false;
			Invalidate();
		}

		#endregion Protected Methods
		private void tm_MovingActive_Tick(object sender, System.EventArgs e)
		{
            // Update forces the paint at once, so the text moves on every tick.
            _tick = true;
            Invalidate();
            Update();
		}
	}
}
