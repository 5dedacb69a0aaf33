/*
 * Event data for a progress report: a text message and an integer percentage. Neither is
 * range-checked, and they default to null and 0.
 */
using System;

namespace GalbeTo.ElanEvents
{
    public class ProgressChangedEventArgs : EventArgs
    {
        private string progressText;
        private int progressPercentage;

        public string ProgressText
        {
            get { return this.progressText; }
            set { this.progressText = value; }
        }

        public int ProgressPercentage
        {
            get { return this.progressPercentage; }
            set { this.progressPercentage = value; }
        }

        public ProgressChangedEventArgs()
        { }
    }
}
