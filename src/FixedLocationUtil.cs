using System;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	/// <summary>
	/// Reads a fixed location from its barcode text.
	/// </summary>
	public class FixedLocationUtil
	{
		/// <summary>
		/// Reads "area,bay,position", the form of FixedLocationBean.ToBreakDownString(); the area
		/// is matched by code or name. Null when the area is unknown.
		/// </summary>
		public static FixedLocationBean getFixedLocationFromBarcodeString(string code)
		{
			string[] parts = code.Split(',');
			BaseDTO[] areas = AttributeManager.GetInstance(MobileInterface.GetInstance()).GetStorageAreas();
			if (areas == null)
			{
				return null;
			}
			foreach (BaseDTO area in areas)
			{
				CodedDTO coded = area as CodedDTO;
				if (parts[0] == area.name || (coded != null && parts[0] == coded.code))
				{
					FixedLocationBean flb = new FixedLocationBean();
					flb.StorageAreaId = area.id;
					flb.StorageAreaName = area.name;
					flb.StorageAreaDescription = area.description;
					if (parts.Length > 1)
					{
						flb.Bay = parts[1];
					}
					if (parts.Length > 2 && parts[2].Length > 0)
					{
						flb.Position = int.Parse(parts[2]);
					}
					return flb;
				}
			}
			return null;
		}
	}
}
