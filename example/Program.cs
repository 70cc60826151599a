/*
 * Builds a demo window in which every label shares one row counter, so the labels stack in a
 * single column of 40-pixel rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DOALibrary;

// Shows DOALabels on a form: one for each alignment, then one scrolling in each direction
static class Program
{
	[STAThread]
	static void Main()
	{
		var form = new Form { Text = "DOALibrary example", ClientSize = new Size(300, 280) };
		// The row index is shared by both loops: top++ * 40 puts row 0 at y 0 and row 1 at y 40,
		// and so on.
		int top = 0;
		foreach (DOALabel.TextAlignment align in Enum.GetValues(typeof(DOALabel.TextAlignment)))
			form.Controls.Add(new DOALabel { Text = align.ToString(), TextAlign = align, Bounds = new Rectangle(0, top++ * 40, 300, 40) });
		foreach (DOALabel.MoveType move in Enum.GetValues(typeof(DOALabel.MoveType)))
			if (move != DOALabel.MoveType.None)
				form.Controls.Add(new DOALabel { Text = move.ToString(), Moving = move, MovingActive = true, Bounds = new Rectangle(0, top++ * 40, 300, 40) });
		Application.Run(form);
	}
}
