using System;

using HLUtilities;

namespace HLUserRegistration
{
	/// <summary>
	/// Fetches all regions using request schema 4. There is no region filter.
	/// </summary>
	internal class CommunicatorBrasatec_GetRegionList : CommunicatorBrasatec
	{
		public bool  ResponseReceived { get { return (bResponseReceived); } }
		public RegionDef[]  Regions { get { return (regions); } }

		private bool  bResponseReceived;
		private RegionDef[]  regions;

		protected override MessageHL  GenerateRequest()
		{
			OutputTrace("Querying Contoso server for region list...");
			return (new Message_GetRegionList_Q(0, 4));
		}

		protected override MessageHL  UnpackResponse(Int16  shMessageID, byte[] msgSocket)
		{
			switch ((HLM_Message)shMessageID)
			{
			case HLM_Message.ERROR_BRASATEC:
				return (new Message_BrasatecError(msgSocket));
			case HLM_Message.GET_REGION_LIST_A:
				return (new Message_GetRegionList_A(msgSocket));
			}

			return (null);
		}

		protected override void  ProcessResponse(MessageHL  msgA)
		{
			Message_GetRegionList_A  a = msgA as Message_GetRegionList_A;

			bResponseReceived = true;
			regions = a.Regions;
		}
	}
}
