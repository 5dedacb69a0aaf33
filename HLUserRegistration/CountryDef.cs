/*
 * Holds one country entry: its ID, the ID of the region it belongs to, and a display name. It is
 * filled from the country-list answer message.
 */
using System;

using Microsoft.Win32;
using HLUtilities;

namespace HLUserRegistration
{
	public class CountryDef
	{
		public int  ID { get; set; }
		public int  RegionID { get; set; }
		public string  Name { get; set; }

		/// <summary>
		/// -1 and an empty name mark an entry that has not been filled in.
		/// </summary>
		public CountryDef()
		{
			ID = -1;
			RegionID = -1;
			Name = "";
		}

		public CountryDef(int iID, int iRegionID, string  sName)
		{
			ID = iID;
			RegionID = iRegionID;
			Name = sName;
		}

		public CountryDef(CountryDef  country)
		{
			ID = country.ID;
			RegionID = country.RegionID;
			Name = country.Name;
		}

		public override string  ToString()
		{
			// Only the name is returned, so no IDs show when the object is rendered as text.
			return (Name);
		}

		private bool  IsNotNull(object  val)
		{
			return (val != null && !Convert.IsDBNull(val));
		}
	}
}
