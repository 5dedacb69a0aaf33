/*
 * Wizard contract: page controls, a shared Hashtable of data, and Finish returning an int, or
 * Cancel.
 */
using System.Collections;
using System.Windows.Forms;

namespace GalbeTo
{
    public interface IWizard
    {
        Control.ControlCollection WizardPages { get; }
        Hashtable Data { get; }
        int Finish(object obj);
        void Cancel();
    }
}
