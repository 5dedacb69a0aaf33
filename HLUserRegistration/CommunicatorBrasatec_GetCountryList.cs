/*
 * Fetches the country list for one region from the server, on a background thread that the
 * constructor starts. The base communicator drives the exchange by calling GenerateRequest, then
 * UnpackResponse, then ProcessResponse. Once the done callback fires, the caller reads
 * ResponseReceived and Countries.
 */
using System;

using HLUtilities;

namespace HLUserRegistration
{
	internal class CommunicatorBrasatec_GetCountryList : CommunicatorBrasatec
	{
		public bool  ResponseReceived { get { return (bResponseReceived); } }
		public CountryDef[]  Countries { get { return (countries); } }

		private int  iRegionID;
		private bool  bResponseReceived;
		private CountryDef[]  countries;

		public CommunicatorBrasatec_GetCountryList(int iRegionID, CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
			:
			base(outputTrace, outputError, callbackDone)
		{
			// Must be assigned before the thread starts, because GenerateRequest runs on that
			// thread and reads it.
			this.iRegionID = iRegionID;
			threadConnection = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
			threadConnection.Start();
		}

		protected override MessageHL  GenerateRequest()
		{
			OutputTrace("Querying Contoso server for country list...");
			// The request always asks for the SCHEMA_4 layout. The sender ID is 0.
			return (new Message_GetCountryList_Q(0, (int)KEYMANAGER_SCHEMA.SCHEMA_4, iRegionID));
		}

		protected override MessageHL  UnpackResponse(Int16  shMessageID, byte[] msgSocket)
		{
			switch ((HLM_Message)shMessageID)
			{
			case HLM_Message.HLM_BRASATEC_ERROR:
				return (new Message_BrasatecError(msgSocket));
			case HLM_Message.HLM_SERVICE_KEYMANAGER_GETCOUNTRYLIST_A:
				return (new Message_GetCountryList_A(msgSocket));
			}

			// Any message ID other than the error reply or the country-list answer yields no
			// parsed message.
			return (null);
		}

		protected override void  ProcessResponse(MessageHL  msgA)
		{
			Message_GetCountryList_A  a = msgA as Message_GetCountryList_A;

			// Lets the caller tell whether an answer was actually processed, as opposed to
			// Countries still being unset.
			bResponseReceived = true;
			countries = a.Countries;
		}
	}
}
