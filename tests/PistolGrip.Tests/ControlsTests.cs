using System;
using System.Reflection;
using System.Windows.Forms;
using PistolGrip;
using PistolGrip.ixlalio;
using Xunit;

namespace PistolGrip.Tests
{
	public class ControlsTests
	{
		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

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
				StackCoords sc = Field<StackCoords>(f, "sc");
				ComboBox area = Field<ComboBox>(sc, "cbStorageArea");
				Assert.Equal(2, area.Items.Count);
				area.SelectedIndex = 1;
				Field<TextBox>(sc, "tbAisle").Text = "B2";
				Field<TextBox>(sc, "tbStack").Text = "3";
				Field<TextBox>(sc, "tbStopStack").Text = "5";
				Call(f, "bAdd_Click", f, EventArgs.Empty);

				Field<TextBox>(sc, "tbAisle").Text = "C1";
				Call(f, "bAdd_Click", f, EventArgs.Empty);

				ListView lv = Field<ListView>(f, "lvLocations");
				Assert.Equal(2, lv.Items.Count);
				Assert.Equal(new[] { "South", "B2", "3", "5" }, Row(lv.Items[0]));
				StackCoordDTO c = (StackCoordDTO)lv.Items[0].Tag;
				Assert.Equal(2, c.storageArea);
				// clear() emptied stack and stop stack, so the second row carries only its aisle.
				Assert.Equal(new[] { "South", "C1", "", "" }, Row(lv.Items[1]));
				Assert.NotSame(c, lv.Items[1].Tag);
			}
		}

		[Fact]
		public void EnterInAFieldAddsTheLocation()
		{
			MobileInterface mi = StandIn.Start();
			using (MoveGroupForm f = new MoveGroupForm(mi, mi.locateGroup(1)))
			{
				StackCoords sc = Field<StackCoords>(f, "sc");
				TextBox stack = Field<TextBox>(sc, "tbStack");
				stack.Text = "7";
				Call(sc, "tb_KeyPress", stack, new KeyPressEventArgs('7'));
				ListView lv = Field<ListView>(f, "lvLocations");
				Assert.Empty(lv.Items);
				Call(sc, "tb_KeyPress", stack, new KeyPressEventArgs('\r'));
				Assert.Single(lv.Items);
				Assert.Equal(new[] { "North", "", "7", "" }, Row(lv.Items[0]));
			}
		}

		[Fact]
		public void JobDetailsShowsTheJob()
		{
			MobileInterface mi = StandIn.Start();
			JobDTO job = Array.Find(mi.getScheduledJobsForGroup(1), j => j.id == 100);
			JobDetails jd = new JobDetails();
			jd.initialise(job);
			Assert.Equal("WS-100", Field<Label>(jd, "lbName").Text);
			Assert.Equal("VRFY", Field<Label>(jd, "lbType").Text);
		}
	}
}
