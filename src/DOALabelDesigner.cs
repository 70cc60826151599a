using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;

namespace DOALibrary
{
	// ControlDesigner class
	public class DOALabelDesigner : ControlDesigner
	{
		// Constructor
		public DOALabelDesigner() : base() {}
	}
}
