/*
 * Event argument types that carry an error, a cancellation flag and, in the worker subclass, a
 * result object.
 */
using System;
using System.ComponentModel;
namespace GalbeTo
{
	namespace BrivelorEvents
	{
        public class AsyncCompletedEventArgs : EventArgs
        {
            public Exception Error;
            public bool Cancelled;
        }
        public class RunWorkerCompletedEventArgs : AsyncCompletedEventArgs
        {
            public Object result;
        }
	}
}
