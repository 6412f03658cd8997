using System;
using System.Diagnostics;
using System.Security.Principal;

namespace Framework.Library
{
    public static class ImpersonateUser
    {
        /// <summary>
        /// Revert the thread to the process's own identity
        /// </summary>
        public static void StopToImpersonateCurrentUser()
        {
            WindowsIdentity.Impersonate(IntPtr.Zero);
        }

        /// <summary>
        /// Start a process under the current user's identity
        /// </summary>
        /// <param name="psInfo">Process to start</param>
        public static void ImpersonateUserToCreateProcess(ProcessStartInfo psInfo)
        {
            using (WindowsIdentity.GetCurrent().Impersonate())
            {
                Process.Start(psInfo);
            }
        }
    }
}
