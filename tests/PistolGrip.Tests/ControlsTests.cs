using System;
using System.Windows.Forms;
using PistolGrip;
using PistolGrip.ixlalio;
using Xunit;
using static PistolGrip.Tests.StandIn;

namespace PistolGrip.Tests
{
	public class ControlsTests
	{

		/// <summary>
		/// Copies every subitem's text in order. Subitem 0 is the item's own text.
		/// </summary>
		static string[] Row(ListViewItem lvi)
		{
			string[] s = new string[lvi.SubItems.Count];
			for (int i = 0; i < s.Length; i++) s[i] = lvi.SubItems[i].Text;
			return s;
		}

		[Fact]
		public void TypedLocationIsListedAndTheNextEntryStartsBlank()
		{
			MobileInterface mi = StandIn.Start();
			using (MoveGroupForm f = new MoveGroupForm(mi, mi.locateGroup(1)))
			{
				StackCoords sc = field<StackCoords>(f, "sc");
				ComboBox area = field<ComboBox>(sc, "cbStorageArea");
				Assert.Equal(2, area.Items.Count);
				area.SelectedIndex = 1;
				field<TextBox>(sc, "tbAisle").Text = "B2";
				field<TextBox>(sc, "tbStack").Text = "3";
				field<TextBox>(sc, "tbStopStack").Text = "5";
				click(f, "bAdd_Click");

				// Only the aisle is typed again. The expected second row shows that stack and stop
				// stack were emptied after the first add, while the area stays South.
				field<TextBox>(sc, "tbAisle").Text = "C1";
				click(f, "bAdd_Click");

				ListView lv = field<ListView>(f, "lvLocations");
				Assert.Equal(2, lv.Items.Count);
				Assert.Equal(new[] { "South", "B2", "3", "5" }, Row(lv.Items[0]));
				StackCoordDTO c = (StackCoordDTO)lv.Items[0].Tag;
				Assert.Equal(2, c.storageArea);
				// clear() emptied stack and stop stack, so the second row carries only its aisle.
				Assert.Equal(new[] { "South", "C1", "", "" }, Row(lv.Items[1]));
				// Each added row carries its own StackCoordDTO rather than sharing one.
				Assert.NotSame(c, lv.Items[1].Tag);
			}
		}

		[Fact]
		public void EnterInAFieldAddsTheLocation()
		{
			MobileInterface mi = StandIn.Start();
			using (MoveGroupForm f = new MoveGroupForm(mi, mi.locateGroup(1)))
			{
				StackCoords sc = field<StackCoords>(f, "sc");
				TextBox stack = field<TextBox>(sc, "tbStack");
				stack.Text = "7";
				// A plain character adds nothing. Only a carriage return adds the entry, which
				// lands with area North and stack 7.
				invoke(sc, "tb_KeyPress", stack, new KeyPressEventArgs('7'));
				ListView lv = field<ListView>(f, "lvLocations");
				Assert.Empty(lv.Items);
				invoke(sc, "tb_KeyPress", stack, new KeyPressEventArgs('\r'));
				Assert.Single(lv.Items);
				Assert.Equal(new[] { "North", "", "7", "" }, Row(lv.Items[0]));
			}
		}

		[Fact]
		public void JobDetailsShowsTheJob()
		{
			MobileInterface mi = StandIn.Start();
			// Job 100 is picked out of group 1's scheduled jobs.
			JobDTO job = Array.Find(mi.getScheduledJobsForGroup(1), j => j.id == 100);
			JobDetails jd = new JobDetails();
			jd.initialise(job);
			Assert.Equal("WS-100", field<Label>(jd, "lbName").Text);
			Assert.Equal("VRFY", field<Label>(jd, "lbType").Text);
		}
	}
}
