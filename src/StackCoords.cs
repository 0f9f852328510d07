using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by the shared controls issue.
	public class StackCoords : UserControl
	{
		public StackCoordsEvent KeyPressSC;
		public StackCoordDTO Coords { get; set; }
		public void initialise(MobileInterface mi, StackCoordDTO coords) { Coords = coords; }
		public void update() { }
		public void clear() { }
	}
}
