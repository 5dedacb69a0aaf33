using System;

using HLUtilities;

namespace HLUserRegistration
{
	/// <summary>
	/// Fetches the countries for iRegionID using request schema 4. ResponseReceived tells whether
	/// an answer arrived or the exchange failed.
	/// </summary>
	internal class CommunicatorBrasatec_GetCountryList : CommunicatorBrasatec
	{
		public bool  ResponseReceived { get { return (bResponseReceived); } }
		public CountryDef[]  Countries { get { return (countries); } }

		/// <summary>
		/// Nothing here assigns this field, so the request always sends its default of 0.
		/// </summary>
		private int  iRegionID;
		private bool  bResponseReceived;
		private CountryDef[]  countries;

		protected override MessageHL  GenerateRequest()
		{
			OutputTrace("Querying Contoso server for country list...");
			return (new Message_GetCountryList_Q(0, 4, iRegionID));
		}

		protected override MessageHL  UnpackResponse(Int16  shMessageID, byte[] msgSocket)
		{
			switch ((HLM_Message)shMessageID)
			{
			case HLM_Message.ERROR_BRASATEC:
				return (new Message_BrasatecError(msgSocket));
			case HLM_Message.GET_COUNTRY_LIST_A:
				return (new Message_GetCountryList_A(msgSocket));
			}

			return (null);
		}

		protected override void  ProcessResponse(MessageHL  msgA)
		{
			Message_GetCountryList_A  a = msgA as Message_GetCountryList_A;

			bResponseReceived = true;
			countries = a.Countries;
		}
	}
}
