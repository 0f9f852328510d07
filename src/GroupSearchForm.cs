using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by its issue.
	public class GroupSearchForm : System.Windows.Forms.Form
	{
		public GroupSearchForm(MobileInterface mi)
		{
		}
		public GroupResultEventHandler ResultEventHandler { get; set; }
	}
}
