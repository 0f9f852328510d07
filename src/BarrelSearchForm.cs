using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by its issue.
	public class BarrelSearchForm : System.Windows.Forms.Form
	{
		public BarrelSearchForm(MobileInterface mi)
		{
		}
		public BarrelResultEventHandler ResultEventHandler { get; set; }
	}
}
