using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by its issue.
	public class GenericJobForm : System.Windows.Forms.Form
	{
		public GenericJobForm(JobDTO job)
		{
		}

	}
}
