// Stand-in for the handheld's barcode scanner SDK (the Symbol.Barcode, Symbol.Generic and
// Barcode namespaces of the device), which cannot be had on this machine. It is no driver: while
// the component is started, each line typed on the program's standard input is one scan, raised
// on the UI thread as a ReaderData with Result SUCCESS.
using System;
using System.ComponentModel;
using System.Threading;

namespace Symbol
{
	/// <summary>
	/// The result of a read.
	/// </summary>
	public enum Results
	{
		SUCCESS
	}
}

namespace Symbol.Generic
{
}

namespace Symbol.Barcode
{
	/// <summary>
	/// The data of one read.
	/// </summary>
	public class ReaderData
	{
		private string text;
		private Symbol.Results result;

		public ReaderData(string text, Symbol.Results result)
		{
			this.text = text;
			this.result = result;
		}

		public string Text
		{
			get { return text; }
		}

		public Symbol.Results Result
		{
			get { return result; }
		}
	}

	/// <summary>
	/// Named by the screens' using aliases; the stand-in reads through Barcode.Barcode.
	/// </summary>
	public class Reader
	{
	}

	/// <summary>
	/// Named by the screens' using aliases; the stand-in reads through Barcode.Barcode.
	/// </summary>
	public class ScanDataCollection
	{
	}
}

namespace Barcode
{
	public delegate void ReadEventHandler(object sender, Symbol.Barcode.ReaderData readerData);

	/// <summary>
	/// The scanner component: lines from standard input are its reads while it is started.
	/// </summary>
	public class Barcode : Component
	{
		private static Thread inputThread;
		private static Barcode current;
		private SynchronizationContext uiContext;
		private bool started;

		/// <summary>
		/// Raised on the thread that created the component, once for each read.
		/// </summary>
		public event ReadEventHandler OnRead;

		public Barcode()
		{
			uiContext = SynchronizationContext.Current ?? new SynchronizationContext();
			current = this;
		}

		public void Start()
		{
			started = true;
			if (inputThread == null)
			{
				inputThread = new Thread(readInput);
				inputThread.IsBackground = true;
				inputThread.Start();
			}
		}

		public void Stop()
		{
			started = false;
		}

		/// <summary>
		/// Hands one read to the listeners, as a line typed on standard input does.
		/// </summary>
		public void Read(string text)
		{
			if (!started)
			{
				return;
			}
			ReadEventHandler handler = OnRead;
			if (handler != null)
			{
				handler(this, new Symbol.Barcode.ReaderData(text, Symbol.Results.SUCCESS));
			}
		}

		private static void readInput()
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				string text = line.Trim();
				Barcode b = current;
				if (text.Length > 0 && b != null)
				{
					b.uiContext.Post(delegate { b.Read(text); }, null);
				}
			}
		}
	}
}
