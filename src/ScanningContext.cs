using System;
using PistolGrip.dtoAdapters;

namespace PistolGrip
{
	/// <summary>
	/// Reads the kind of a scanned barcode from its prefix and the code that follows it.
	/// </summary>
	internal class ScanningContext
	{
		/// <summary>
		/// A fixed location: "FL" then "area,bay,position".
		/// </summary>
		public const string FIXED_LOCATION = "FL";

		/// <summary>
		/// A group load-up: "VBG" then the group's id.
		/// </summary>
		public const string ASSIGN_MULTIPLE = "VBG";

		private ScanType scanType;
		private string codeValue;

		public ScanningContext(string text)
		{
			if (text.StartsWith(JobDTOAdapter.WORKLIST_BARCODE_PREFIX))
			{
				scanType = ScanType.WORKSHEET;
				codeValue = text.Substring(JobDTOAdapter.WORKLIST_BARCODE_PREFIX.Length);
			}
			else if (text.StartsWith(FIXED_LOCATION))
			{
				scanType = ScanType.FIXED_LOCATION;
				codeValue = text.Substring(FIXED_LOCATION.Length);
			}
			else if (text.StartsWith(ASSIGN_MULTIPLE))
			{
				scanType = ScanType.ASSIGN_MULTIPLE;
				codeValue = text.Substring(ASSIGN_MULTIPLE.Length);
			}
			else
			{
				scanType = ScanType.ASSET;
				codeValue = text;
			}
		}

		public ScanType ScanType
		{
			get { return scanType; }
		}

		public string CodeValue
		{
			get { return codeValue; }
		}
	}
}
