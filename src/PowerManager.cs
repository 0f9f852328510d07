using System.Windows.Forms;

namespace PistolGrip
{
	/// <summary>
	/// Holds the power status that PowerStatusInfoChangedEventArgs carries.
	/// </summary>
	public class PowerManager
	{
		/// <summary>
		/// The AC line and battery status at one moment.
		/// </summary>
		public class PowerStatusInfo
		{
		}
	}
}
