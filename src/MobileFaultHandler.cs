using System;
using System.Windows.Forms;

namespace PistolGrip
{
	/// <summary>
	/// Shows the message of a fault reported by the service.
	/// </summary>
	public class MobileFaultHandler : FaultHandler
	{
		public void handleFault(Fault fault)
		{
			MessageBox.Show(fault.Message, "An error occurred", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		}
	}

	/// <summary>
	/// A failed web request of the service client, carrying the original message.
	/// </summary>
	public class CFWebException : Exception
	{
		public CFWebException(string message) : base(message)
		{
		}
	}
}
