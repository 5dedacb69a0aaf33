/*
 * Event data that carries one DataRow together with a connection identifier. Both are plain
 * settable properties with no checks, and both start as null.
 */
using System;
using System.Data;

namespace GalbeTo.ElanEvents
{
    public class ElanEventDataTableArgs : EventArgs
    {
        private DataRow dr;
        private string connectionID;

        public DataRow TransferDataRow
        {
            get { return this.dr; }
            set { this.dr = value; }
        }

        public string ConnectionID
        {
            get { return this.connectionID; }
            set { this.connectionID = value; }
        }
    }
}
