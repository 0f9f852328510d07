using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by its issue.
	public class MainForm : System.Windows.Forms.Form
	{
		public MainForm()
		{
		}

	}
}
