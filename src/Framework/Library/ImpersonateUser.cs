/*
 * Plain stand-in: starting a process in the signed-in user's session takes the Windows host's session and
 * token services (a user token handed to CreateProcessAsUser), which can't be had here; it starts the
 * process under the caller's own identity.
 */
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
            // Passing IntPtr.Zero ends any impersonation on this thread.
            WindowsIdentity.Impersonate(IntPtr.Zero);
        }

        /// <summary>
        /// Start a process under the current user's identity
        /// </summary>
        /// <param name="psInfo">Process to start</param>
        public static void ImpersonateUserToCreateProcess(ProcessStartInfo psInfo)
        {
            // Disposing the context reverts impersonation once Process.Start returns. The started
            // process is not waited for.
            using (WindowsIdentity.GetCurrent().Impersonate())
            {
                Process.Start(psInfo);
            }
        }
    }
}
