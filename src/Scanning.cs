using System;

namespace PistolGrip
{
	/// <summary>
	/// The screens' front to the scanner: it starts and stops the scanner component and sets which
	/// listener the dispatcher hands the reads to.
	/// </summary>
	internal static class Scanning
	{
		private static BarcodeDispatcher Dispatcher
		{
			get
			{
				BarcodeDispatcher bd = BarcodeDispatcher.GetInstance(MobileInterface.GetInstance());
				// The scanner component is created once, on the first use.
				if (bd.Barcode == null)
				{
					bd.Barcode = new Barcode.Barcode();
				}
				return bd;
			}
		}

		public static void StartRead()
		{
			Dispatcher.Barcode.Start();
		}

		public static void StopRead()
		{
			Dispatcher.Barcode.Stop();
		}

		/// <summary>
		/// The screen that takes the next reads.
		/// </summary>
		public static BarcodeListener Passive
		{
			set { Dispatcher.passiveMode(value); }
		}

		/// <summary>
		/// Installs the listener for reads on the main screen and clears the passive one.
		/// </summary>
		public static ActiveBarcodeListener Active
		{
			set
			{
				Dispatcher.Active = value;
				Dispatcher.activeMode();
			}
		}
	}
}
