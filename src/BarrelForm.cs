using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by its issue.
	public class BarrelForm : System.Windows.Forms.Form
	{
		public BarrelForm(MobileInterface mi, BarrelDTO barrel)
		{
		}

	}
}
