/*
 * Carries a connection ID, a current time, a time limit and an order number for a transfer event;
 * nothing checks that the current time stays within the limit.
 */
using System;

namespace GalbeTo.BrivelorEvents
{
    public class BrivelorEventTransferArgs : EventArgs
    {
        private string stringConnectionID;
        private int intTimeLimit;
        private int intTimeCurrent;
        private int intOrder;

        public int TimeLimit { get { return intTimeLimit; } set { intTimeLimit = value; } }
        public int TimeCurrent { get { return intTimeCurrent; } set { intTimeCurrent = value; } }
        public string ConnectionID { get { return stringConnectionID; } set { stringConnectionID = value; } }
        public int Order { get { return intOrder; } set { intOrder = value; } }
    }
}
