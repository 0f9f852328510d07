using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PistolGrip;
using PistolGrip.ixlalio;
using Xunit;

namespace PistolGrip.Tests
{
	/// <summary>
	/// MobileInterface's online calls, as the forms make them, against the server stand-in. Changes
	/// barrel 1 (a move) and job 100 (a submit).
	/// </summary>
	public class MobileInterfaceTests
	{
		private MobileInterface mi = StandIn.Start();

		[Fact]
		public void LookupByAssetIdGivesTheBarrelAndItsWine()
		{
			BarrelDTO barrel = mi.locateBarrel("A0001");
			Assert.Equal("B0001", barrel.name);
			WineDTO wine = mi.locateWine(barrel.product.id);
			Assert.Equal("SHZ-2026", wine.name);
			Assert.Equal(new[] { "Shiraz", "Viognier" }, mi.getCompositionForWine(wine.id).Select(c => c.description));
			// The same asset ID also works with checkForContents, which returns 1 here.
			Assert.Equal(1, mi.checkForContents("A0001"));
			// An unknown asset ID gives null rather than an exception.
			Assert.Null(mi.locateBarrel("NO-SUCH-ASSET"));
		}

		[Fact]
		public void SearchFiltersByWineAndLeavesInactiveBarrelsOutUnlessAsked()
		{
			BarrelSearchResponse byWine = mi.searchForBarrels(new BarrelSearchRequest { batchCode = "SHZ" });
			Assert.Contains("B0001", byWine.barrels.Select(b => b.name));
			Assert.DoesNotContain("B0006", byWine.barrels.Select(b => b.name));
			Assert.False(byWine.limited);
			// barrels can be null when nothing matches, hence the empty-array fallback.
			Assert.Empty(mi.searchForBarrels(new BarrelSearchRequest { name = "B0005" }).barrels ?? new BarrelSearchResult[0]);
			Assert.Equal("B0005", mi.searchForBarrels(new BarrelSearchRequest { name = "B0005", inactive = true }).barrels.Single().name);
		}

		[Fact]
		public void MovedBarrelIsFoundAtItsNewPlace()
		{
			// The area's id comes from the server by name, so the move uses the id the server
			// knows.
			CodedDTO south = mi.getStorageAreas().Single(a => a.name == "South");
			MoveBarrelDTO move = new MoveBarrelDTO { barrelId = 1, stackCoord = new StackCoordDTO { storageArea = south.id, aisle = "B2", position = 4 } };
			Assert.Equal("South B2 4", mi.moveBarrel(move).location);
			// A fresh lookup by id shows the new location too, in the form "area aisle position".
			Assert.Equal("South B2 4", mi.locateBarrel(1).location);
		}

		[Fact]
		public void SubmittedJobIsCompletedInTheNextSchedule()
		{
			JobDTO[] jobs = null;
			// answering wraps the call only to check that no box was raised.
			Assert.Empty(StandIn.answering(() => jobs = mi.getScheduledJobsForOperator("cellar", DateTime.Now)));
			JobDTO job = jobs.Single(j => j.id == 100);
			Assert.True(job.actionable);
			JobInfoDTO info = new JobInfoDTO { jobId = job.id, type = job.type, reference = job.reference, note = "all there" };
			Assert.Empty(StandIn.answering(() => mi.submitJobInfo(info, job)));
			Assert.Empty(StandIn.answering(() => jobs = mi.getScheduledJobsForOperator("cellar", DateTime.Now)));
			JobDTO done = jobs.Single(j => j.id == 100);
			Assert.True(done.completed);
			Assert.False(done.actionable);
		}

		[Fact]
		public void ServerFaultIsShownOnceAndNotRetried()
		{
			bool assigned = true;
			// assigned starts as true, so the false result proves the call itself returned false.
			List<string> asked = StandIn.answering(() => assigned = mi.assignAssetId(6, "A0001"));
			Assert.Equal(new[] { "An error occurred" }, asked);
			Assert.False(assigned);
			// An ordinary server fault leaves forceExit unset, unlike a missing session.
			Assert.False(Program.forceExit);
		}

		[Fact]
		public void CallWithoutSessionAsksToLogInAgainAndNoEndsTheRun()
		{
			FieldInfo msField = typeof(MobileInterface).GetField("ms", BindingFlags.NonPublic | BindingFlags.Instance);
			object loggedIn = msField.GetValue(mi);
			msField.SetValue(mi, new CFMobileService { Url = StandIn.Url });
			try
			{
				// barrel starts non-null, so the null result proves that locateBarrel returned
				// null.
				BarrelDTO barrel = new BarrelDTO();
				List<string> asked = StandIn.answering(() => barrel = mi.locateBarrel(1));
				Assert.Equal(new[] { "Not logged in" }, asked);
				Assert.Null(barrel);
				Assert.True(Program.forceExit);
			}
			finally
			{
				// Restores the logged-in proxy and clears forceExit so later tests run normally.
				msField.SetValue(mi, loggedIn);
				Program.forceExit = false;
			}
		}
	}
}
