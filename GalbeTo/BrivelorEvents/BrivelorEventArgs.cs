/*
 * Event payload with settable slots for the object that raised the event, an integer code, the
 * parent, project and current objects, extra arguments and a flag; all start as null, zero or
 * false.
 */
using System;

namespace GalbeTo.BrivelorEvents {
    public class BrivelorEventArgs : EventArgs {
        #region Initialize Class
        public BrivelorEventArgs() {}
        #endregion

        #region Member Variables
        private bool boolTag = false;
        public bool BoolTag { get { return boolTag; } set { boolTag = value; } }


        private object eventRequester;
        public object EventRequester { get { return eventRequester; } set { eventRequester = value; } }

        /// <summary>
        /// Holds an integer code, not text; it is zero unless set.
        /// </summary>
        private int description;
        public int Description { get { return description; } set { description = value; } }

        private object parentObject;
        public object ParentObject { get { return parentObject; } set { parentObject = value; } }

        private object projectObject;
        public object ProjectObject { get { return projectObject; } set { projectObject = value; } }

        private object currentObject;
        public object CurrentObject { get { return currentObject; } set { currentObject = value; } }

        /// <summary>
        /// Untyped, so handlers must cast it to whatever the sender stored.
        /// </summary>
        private object args;
        public object Args { get { return args; } set { args = value; } }

        #endregion
    }
}
