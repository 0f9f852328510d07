using System;
using PistolGrip;
using Xunit;

namespace PistolGrip.Tests
{
	public class ScanningTests
	{
		[Fact]
		public void PrefixesPickTheScanTypeAndTheCode()
		{
			ScanningContext ws = new ScanningContext("TWLWS-100");
			Assert.Equal(ScanType.WORKSHEET, ws.ScanType);
			Assert.Equal("WS-100", ws.CodeValue);
			ScanningContext fl = new ScanningContext(ScanningContext.FIXED_LOCATION + "North,B2,4");
			Assert.Equal(ScanType.FIXED_LOCATION, fl.ScanType);
			Assert.Equal("North,B2,4", fl.CodeValue);
			ScanningContext vbg = new ScanningContext(ScanningContext.ASSIGN_MULTIPLE + "7");
			Assert.Equal(ScanType.ASSIGN_MULTIPLE, vbg.ScanType);
			Assert.Equal("7", vbg.CodeValue);
			ScanningContext asset = new ScanningContext("A0001");
			Assert.Equal(ScanType.ASSET, asset.ScanType);
			Assert.Equal("A0001", asset.CodeValue);
		}
	}
}
