/*
 * Fetches the list of regions from the server on a background thread started by the constructor.
 * The base communicator calls GenerateRequest, UnpackResponse and ProcessResponse in turn, and the
 * caller reads ResponseReceived and Regions after the done callback.
 */
using System;

using HLUtilities;

namespace HLUserRegistration
{
	internal class CommunicatorBrasatec_GetRegionList : CommunicatorBrasatec
	{
		public bool  ResponseReceived { get { return (bResponseReceived); } }
		public RegionDef[]  Regions { get { return (regions); } }

		private bool  bResponseReceived;
		private RegionDef[]  regions;

		public CommunicatorBrasatec_GetRegionList(CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
			:
			base(outputTrace, outputError, callbackDone)
		{
			// The work begins as soon as the object is built. Nothing else has to be called to
			// start it.
			threadConnection = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
			threadConnection.Start();
		}

		protected override MessageHL  GenerateRequest()
		{
			OutputTrace("Querying Contoso server for region list...");
			return (new Message_GetRegionList_Q(0, (int)KEYMANAGER_SCHEMA.SCHEMA_4));
		}

		protected override MessageHL  UnpackResponse(Int16  shMessageID, byte[] msgSocket)
		{
			switch ((HLM_Message)shMessageID)
			{
			case HLM_Message.HLM_BRASATEC_ERROR:
				return (new Message_BrasatecError(msgSocket));
			case HLM_Message.HLM_SERVICE_KEYMANAGER_GETREGIONLIST_A:
				return (new Message_GetRegionList_A(msgSocket));
			}

			// Unrecognised message IDs produce null rather than a parsed message.
			return (null);
		}

		protected override void  ProcessResponse(MessageHL  msgA)
		{
			Message_GetRegionList_A  a = msgA as Message_GetRegionList_A;

			// Marks that a region-list answer reached this step, so Regions holds server data and
			// not its default null.
			bResponseReceived = true;
			regions = a.Regions;
		}
	}
}
