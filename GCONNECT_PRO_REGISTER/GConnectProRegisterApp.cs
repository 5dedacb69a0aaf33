/*
 * Runs a single-instance registration check. The first instance holds a named mutex, asks the
 * shared registration object whether registration is needed, and if so requires an administrator
 * account and a Yes answer before registering. Any exception along that path is shown in a topmost
 * error box. A later instance instead finds another process of the same name, restores and raises
 * its main window, then exits.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;                           // For DllImport
using System.Diagnostics;                                       // For Process

using System.Security.Principal;

namespace GCONNECT_PRO_REGISTER
{
    static class GConnectProRegisterApp
    {
        const int SW_SHOW = 5;
        const int SW_MINIMIZE = 6;
        /// <summary>
        /// Passed to ShowWindow so that a minimized window of the running instance is restored
        /// before it is brought forward.
        /// </summary>
        const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Created with two null arguments before Main runs, and used by Main for both the check
        /// and the registration call.
        /// </summary>
        private static HLUserRegistration.UserRegistration registration = new HLUserRegistration.UserRegistration(null, null);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            const String REGISTRATION_USER_MESSAGE = "g!ConnectPro must be registered, and the registration process requires an active Internet connection.";

            bool bCreatedNew = false;
            bool bRegistrationNeeded = false;
            String sErrorMessage;

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Requests initial ownership; bCreatedNew is true only if this call created the named
            // mutex, so an instance started while one holds it takes the else branch.
            System.Threading.Mutex MasterMutex = new System.Threading.Mutex(true, "HL_GCONNECT_PRO_REGISTER", out bCreatedNew);
            if (bCreatedNew)
            {
                try
                {
                    bRegistrationNeeded = false;

                    try
                    {
                        bRegistrationNeeded = registration.RegistrationNeeded();
                    }
                    catch (Exception e)
                    {
                        // A failure of the check itself is rethrown with the user message and the
                        // original error text, so the outer catch shows one combined message.
                        sErrorMessage = REGISTRATION_USER_MESSAGE + "\n" + "Attempt to start the registration process failed with error: \n\n" + e.Message + "\n\nRegistration cannot be completed this time.";
                        throw new Exception(sErrorMessage);
                    }

                    if (bRegistrationNeeded == true)
                    {
                        // Registration Needed, prompt for registration
                        WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                        Boolean bAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);

                        if (bAdmin == false)
                        {
                            // Without administrator rights this exception reaches the outer catch,
                            // the error is shown, and nothing is registered.
                            throw new System.Exception("Registration application requires administrator privileges.");
                        }

                        // A No answer skips registration; the mutex is then released and the
                        // program ends.
                        if (DialogResult.Yes == HLUtilities.TopMostMessageBox.Show(REGISTRATION_USER_MESSAGE + "\n\nWould you like to register now?", "Registration required", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            registration.RegisterUser();
                        }
                    }
                }
                catch (Exception e)
                {
                    ProcessError(e.Message);
                }

                // Reached after success or after a shown error, because the outer catch handles
                // every exception.
                MasterMutex.ReleaseMutex();
            }
            else
            {
                // The program is already running.
                // Allow only one instance of the application to be running at a time.
                Process[] processes = Array.FindAll(Process.GetProcessesByName("GCONNECT_PRO_REGISTER"), p => p.Id != Process.GetCurrentProcess().Id);
                // If no other process of this name remains, the second instance simply returns.
                if (processes.Length > 0)
                {
                    // The first other process by that name is taken; a process without a window
                    // gives a zero handle.
                    IntPtr hWnd = processes[0].MainWindowHandle;
                    ShowWindow(hWnd, SW_RESTORE);
                    SetForegroundWindow(hWnd);
                    System.Threading.Thread.Sleep(500);
                }
                return;
            }
        }

        private static void ProcessError(String sError)
        {
            // Main calls this for every exception caught in the first instance.
            HLUtilities.TopMostMessageBox.Show(sError, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
