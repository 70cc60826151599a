using System.Drawing;
using System.Windows.Forms;

namespace DOALibrary
{
	// Base class of the DOALibrary controls: paints the background, which ControlStyles.Opaque leaves to the control
	public class DOAShape : Control
	{
		protected override void OnPaint(PaintEventArgs pe)
		{
			using (Brush bg = new SolidBrush(BackColor))
			{
				pe.Graphics.FillRectangle(bg, ClientRectangle);
			}
			base.OnPaint(pe);
		}
	}
}
