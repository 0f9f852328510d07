using System;
using PistolGrip;
using Symbol.Barcode;
using Xunit;
using static PistolGrip.Tests.StandIn;

namespace PistolGrip.Tests
{
	public class ScanningTests
	{
		[Fact]
		public void PrefixesPickTheScanTypeAndTheCode()
		{
			ScanningContext ws = new ScanningContext("TWLWS-100");
			Assert.Equal(ScanType.WORKSHEET, ws.ScanType);
			// The TWL prefix is stripped, leaving WS-100 as the code.
			Assert.Equal("WS-100", ws.CodeValue);
			ScanningContext fl = new ScanningContext(ScanningContext.FIXED_LOCATION + "North,B2,4");
			Assert.Equal(ScanType.FIXED_LOCATION, fl.ScanType);
			Assert.Equal("North,B2,4", fl.CodeValue);
			ScanningContext vbg = new ScanningContext(ScanningContext.ASSIGN_MULTIPLE + "7");
			Assert.Equal(ScanType.ASSIGN_MULTIPLE, vbg.ScanType);
			Assert.Equal("7", vbg.CodeValue);
			// Text with no known prefix is an asset scan that keeps the whole text as its code.
			ScanningContext asset = new ScanningContext("A0001");
			Assert.Equal(ScanType.ASSET, asset.ScanType);
			Assert.Equal("A0001", asset.CodeValue);
		}

		[Fact]
		public void FixedLocationMatchesTheAreaByCodeOrName()
		{
			StandIn.Start();
			// N matches North by code, and the breakdown string uses the area's name.
			FixedLocationBean full = FixedLocationUtil.getFixedLocationFromBarcodeString("N,B2,4");
			Assert.Equal("North", full.StorageAreaName);
			Assert.Equal("B2", full.Bay);
			Assert.Equal(4, full.Position);
			Assert.Equal("North,B2,4", full.ToBreakDownString());
			FixedLocationBean noPosition = FixedLocationUtil.getFixedLocationFromBarcodeString("South,C1");
			Assert.Equal("C1", noPosition.Bay);
			// With only area and bay given, Position stays null.
			Assert.Null(noPosition.Position);
			// An area that matches neither a code nor a name gives no bean.
			Assert.Null(FixedLocationUtil.getFixedLocationFromBarcodeString("Nowhere,B2,4"));
		}

		/// <summary>
		/// Keeps the text of the last read it was handed.
		/// </summary>
		private class Listener : BarcodeListener
		{
			public string read;

			public void onBarcodeRead(ReaderData readerData)
			{
				read = readerData.Text;
			}
		}

		[Fact]
		public void ReadsGoToThePassiveListenerUntilActiveIsSet()
		{
			MobileInterface mi = StandIn.Start();
			Listener passive = new Listener();
			Scanning.Passive = passive;
			// Reading must be started before a read is delivered to a listener.
			Scanning.StartRead();
			Barcode.Barcode scanner = BarcodeDispatcher.GetInstance(mi).Barcode;
			scanner.Read("A0001");
			Assert.Equal("A0001", passive.read);

			// Debug is on so the active listener's logging reaches the console output that
			// serverLog captures.
			Program.debug = true;
			Scanning.Active = new ActiveBarcodeListener(mi);
			// An unknown group's load-up barcode: the active listener logs it and opens nothing.
			string output = serverLog(() => Assert.Empty(StandIn.answering(() => scanner.Read("VBG999"))));
			Program.debug = false;
			Scanning.StopRead();
			// passive.read still holds A0001, so the VBG999 read went only to the active listener.
			Assert.Equal("A0001", passive.read);
			Assert.Contains("VBG999", output);
		}
	}
}
