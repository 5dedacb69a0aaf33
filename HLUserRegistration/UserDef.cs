/*
 * Holds a user's registration record: machine name, login, contact details, region and country
 * IDs, and the registration date. The registration messages read and write every one of these
 * fields, and UserRegistration builds one from the form input when registering.
 */
using System;

using Microsoft.Win32;
using HLUtilities;

namespace HLUserRegistration
{
	public class UserDef
	{
		public int  ID { get; set; }
		public string  NamePC { get; set; }
		public string  Login { get; set; }
		public string  NameUser { get; set; }
		public string  Company { get; set; }
		public int  RegionID { get; set; }
		public int  CountryID { get; set; }
		public string  StateUSA { get; set; }
		public string  StateProvince { get; set; }
		public int  Zip { get; set; }
		public string  PostalCode { get; set; }
		public string  City { get; set; }
		public string  StreetAddress1 { get; set; }
		public string  StreetAddress2 { get; set; }
		public string  Phone { get; set; }
		public string  EMail { get; set; }
		public DateTime  RegistrationDate { get; set; }

		/// <summary>
		/// Unset numbers are -1, strings are empty, and the date is DateTime.MinValue. The answer
		/// message relies on these for fields that older schemas leave out.
		/// </summary>
		public UserDef()
		{
			ID = -1;
			NamePC = "";
			Login = "";
			NameUser = "";
			Company = "";
			RegionID = -1;
			CountryID = -1;
			StateUSA = "";
			StateProvince = "";
			Zip = -1;
			PostalCode = "";
			City = "";
			StreetAddress1 = "";
			StreetAddress2 = "";
			Phone = "";
			EMail = "";
			RegistrationDate = DateTime.MinValue;
		}

		/// <summary>
		/// The caller supplies every field except RegistrationDate.
		/// </summary>
		public UserDef(int iID, string  sNamePC, string  sLogin, string  sNameUser, string  sCompany
			, int  iRegionID, int  iCountryID, string  sStateUSA, string  sStateProvince, int  iZip, string  sPostalCode, string  sCity
			, string  sStreetAddress1, string  sStreetAddress2, string  sPhone, string  sEMail
		)
		{
			ID = iID;
			NamePC = sNamePC;
			Login = sLogin;
			NameUser = sNameUser;
			Company = sCompany;
			RegionID = iRegionID;
			CountryID = iCountryID;
			StateUSA = sStateUSA;
			StateProvince = sStateProvince;
			Zip = iZip;
			PostalCode = sPostalCode;
			City = sCity;
			StreetAddress1 = sStreetAddress1;
			StreetAddress2 = sStreetAddress2;
			Phone = sPhone;
			EMail = sEMail;
			// The date is left at MinValue, as for a user that has not been registered yet.
			RegistrationDate = DateTime.MinValue;
		}

		/// <summary>
		/// Copies all 17 properties one by one. Strings are shared as references, which is harmless
		/// because strings are immutable.
		/// </summary>
		public UserDef(UserDef  user)
		{
			ID = user.ID;
			NamePC = user.NamePC;
			Login = user.Login;
			NameUser = user.NameUser;
			Company = user.Company;
			RegionID = user.RegionID;
			CountryID = user.CountryID;
			StateUSA = user.StateUSA;
			StateProvince = user.StateProvince;
			Zip = user.Zip;
			PostalCode = user.PostalCode;
			City = user.City;
			StreetAddress1 = user.StreetAddress1;
			StreetAddress2 = user.StreetAddress2;
			Phone = user.Phone;
			EMail = user.EMail;
			RegistrationDate = user.RegistrationDate;
		}

		public override string  ToString()
		{
			// Shows the ID, machine name and login, for example "#12 (PC\login)".
			return (String.Format("#{0} ({1}\\{2})", ID, NamePC, Login));
		}
	}
}
