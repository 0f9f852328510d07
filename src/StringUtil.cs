/*
 * Formatting helpers that turn null or bad input into fixed fallbacks: UNKNOWN for text and names,
 * and a default DateTime for dates.
 */
using System;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	public class StringUtil
	{
		public static String UNKNOWN = "--";
		public static String DATE_PORTABLE = "yyyy-MM-dd HH:mm:ss";

		public static string getText(object o)
		{
			if (o == null)
			{
				return UNKNOWN;
			}
			return o.ToString();
		} 

		public static string getName(BaseDTO dto)
		{
			if (dto == null)
			{
				return UNKNOWN;
			}
			return dto.name;
		}

		public static DateTime getDate(String st) 
		{
			if (st == null)
			{
				return new DateTime();
			}
			try 
			{
				return DateTime.Parse(st);
			} 
			catch (FormatException) 
			{
				return new DateTime();
			}
		}

		public static String getTrimmedText(String st, int length)
		{
			if (st == null || st.Length <= length)
			{
				return st;
			}
			// For length 20, a 25-character string returns its first 20 characters plus "...", 23
			// characters in all.
			return String.Format("{0}...", st.Substring(0, length));
		}
	}
}
