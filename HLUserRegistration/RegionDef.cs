/*
 * Holds one region entry, made of an ID and a display name, as delivered by the region-list
 * answer.
 */
using System;

using Microsoft.Win32;
using HLUtilities;

namespace HLUserRegistration
{
	public class RegionDef
	{
		public int  ID { get; set; }
		public string  Name { get; set; }

		public RegionDef()
		{
			// -1 and an empty name are the values for an entry that has not been filled in.
			ID = -1;
			Name = "";
		}

		public RegionDef(int  iID, string  sName)
		{
			ID = iID;
			Name = sName;
		}

		public RegionDef(RegionDef  region)
		{
			ID = region.ID;
			Name = region.Name;
		}

		public override string  ToString()
		{
			// Gives the name followed by the ID, for example "Europe (#3)".
			return (String.Format("{0} (#{1})", Name, ID));
		}

		private bool  IsNotNull(object  val)
		{
			return (val != null && !Convert.IsDBNull(val));
		}
	}
}
