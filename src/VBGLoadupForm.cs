using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by its issue.
	public class VBGLoadupForm : System.Windows.Forms.Form
	{
		public VBGLoadupForm(MobileInterface mi, BarrelGroupDTO group)
		{
		}

	}
}
