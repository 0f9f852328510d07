using System;
using System.Runtime.Remoting;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net;

using System.Data.SQLite;

using PistolGrip.ixlalio;
using Symbol.Barcode;

namespace PistolGrip
{
	#region Public Enums
	/// <summary>
	/// Flags representing the AC power status.
	/// </summary>
	public enum ACLineStatus
	{
		Offline = 0x00,

		Online = 0x01,

		Unknown = 0xFF
	}

	/// <summary>
	/// Flags representing the battery charge status.
	/// </summary>
	public enum BatteryStatus
	{
		/// <summary>
		/// Values are single bits and can be combined, e.g. High with Charging is 0x0009.
		/// </summary>
		High = 0x0001,

		Low = 0x0002,

		Critical = 0x0004,

		Charging = 0x0008,

		NoSystemBattery = 0x0080,

		Unknown = 0x00FF
	}

	/// <summary>
	/// Power state enum for use with PowerManager.SetDevicePower().
	/// </summary>
	public enum CEDevicePowerState
	{
		/// <summary>
		/// D0 to D4 take 0 to 4, so PwrDeviceMaximum is 5 and marks one past the last real state.
		/// </summary>
		PwrDeviceUnspecified = -1,

		D0 = 0,     // Full On: full power, full functionality

		D1,         // Low Power On: fully functional at low power/performance

		D2,         // Standby: partially powered with automatic wake

		D3,         // Sleep: partially powered with device initiated wake

		D4,         // Off: unpowered

		PwrDeviceMaximum
	}

	/// <summary>
	/// Power States.
	/// </summary>
	public enum PowerState
	{
		/// <summary>
		/// The system is fully operational.
		/// </summary>
		On = 0x00010000,

		/// <summary>
		/// The system is off.
		/// </summary>
		Off = 0x00020000,

		/// <summary>
		/// The battery is at a critical level. After a system notification of 
		/// critical, the system should shut down immediately, because there is 
		/// little battery power left.
		/// </summary>
		Critical = 0x00040000,

		/// <summary>
		/// The system is in the process of booting.
		/// </summary>
		Boot = 0x00080000,

		/// <summary>
		/// The system is in a reduced power state such that it is responsive but 
		/// not using very much power.
		/// </summary>
		Idle = 0x00100000,

		/// <summary>
		/// The system is nonoperational and power has been removed.
		/// </summary>
		Suspend = 0x00200000,

		/// <summary>
		/// The system is being reset.
		/// </summary>
		Reset = 0x00800000
	}




	#endregion // Public Enums

	#region Public Event Arguments

	/// <summary>
	/// Event arguments for a power state change.
	/// </summary>
	public class PowerStateTransitionEventArgs : EventArgs
	{
		public readonly PowerState PowerState;

		internal PowerStateTransitionEventArgs(PowerState state)
		{
			this.PowerState = state;
		}
	}

	/// <summary>
	/// Event arguments for a power state resume.
	/// </summary>
	public class PowerStateResumeEventArgs : EventArgs
	{
		public readonly PowerState PowerState;

		internal PowerStateResumeEventArgs(PowerState state)
		{
			this.PowerState = state;
		}
	}
	/// <summary>
	/// Event arguments for a change of AC line status or battery charge 
	/// status.
	/// </summary>
	public class PowerStatusChangedEventArgs : EventArgs
	{
		internal PowerStatusChangedEventArgs() {
				}

	}

	/// <summary>
	/// Event arguments for a change of AC line status, battery charge 
	/// status, percent of charge, or battery life remaining.
	/// </summary>
	public class PowerStatusInfoChangedEventArgs : EventArgs
	{
		public readonly PowerManager.PowerStatusInfo PowerStatusInfo;

		internal PowerStatusInfoChangedEventArgs(PowerManager.PowerStatusInfo info)
		{
			this.PowerStatusInfo = info;
		}
	}


	#endregion // Public Event Arguments

    /// <summary>
    /// Holds the code, type and message of a service error for a FaultHandler.
    /// </summary>
    public class Fault {
        private string faultCode;
        private string faultType;
        private string message;

        public string FaultCode {
            get { return faultCode; }
            set { faultCode = value; }
        }

        public string FaultType {
            get { return faultType; }
            set { faultType = value; }
        }

        public string Message {
            get { return message; }
            set { message = value; }
        }
    }

    /// <summary>
    /// Keeps the session cookie from a response and sends it on every later request, so all calls
    /// share one server session.
    /// </summary>
    class CFMobileService : MobileWebService {

        private string sessionCookies = null;

        protected override WebRequest GetWebRequest(Uri uri) {
            HttpWebRequest webRequest = (HttpWebRequest) base.GetWebRequest(uri);
            if (sessionCookies != null) {
                // Only the part before the first ';' is sent, dropping attributes: "id=abc;
                // Path=/" sends "id=abc".
                string[] cookies = sessionCookies.Split(';');
                if (cookies.Length > 0) {
                    webRequest.Headers.Add("Cookie", cookies[0]);
                } else {
                    webRequest.Headers.Add("Cookie", sessionCookies);
                }
            }
            return webRequest;
        }

        protected override WebResponse GetWebResponse(WebRequest request) {
            try {
                return checkCookies(base.GetWebResponse(request));
            } catch (Exception e) {
                throw new CFWebException(e.Message);
            }
        }

        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result) {
            try {
                return checkCookies(base.GetWebResponse(request, result));
            } catch (Exception e) {
                throw new CFWebException(e.Message);
            }
        }

        protected WebResponse checkCookies(WebResponse response) {
            // The cookie is captured only once and later Set-Cookie headers are ignored; if a
            // response has no Set-Cookie, the field stays null and the next response is checked
            // again.
            if (sessionCookies == null) {
                sessionCookies = response.Headers["Set-Cookie"];
            }
            return response;
        }
    }
}
