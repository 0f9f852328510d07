using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by the shared controls issue.
	public class JobDetails : UserControl
	{
		public void initialise(JobDTO job) { }
	}
}
