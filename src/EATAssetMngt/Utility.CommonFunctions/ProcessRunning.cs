/*
 * Starts a program described by a ProcessParam and kills a process by name when it is the only
 * match. The System run type launches with Process.Start, and any other run type goes through
 * ImpersonateUser. ExecuteProcess copies the settings into a ProcessStartInfo, adjusts FileName
 * and WorkingDirectory, and discards any exception, so callers get no sign of whether a process
 * started.
 */
using System.Diagnostics;
using System;
using Framework.Library;
using Framework.Library.Enum;
using Framework.Library.Struct;

namespace Framework.Utility.CommonFunctions
{
    public class Utility_Process_Lib
    {
        public static void ExecuteProcess(ProcessRunType RunType, ProcessParam startInfo)
        {
            ProcessStartInfo psInfo = new ProcessStartInfo();

            psInfo.Arguments = startInfo.Arguments;
            psInfo.CreateNoWindow = startInfo.CreateNoWindow;
            psInfo.Domain = startInfo.Domain;
            psInfo.ErrorDialog = startInfo.ErrorDialog;
            psInfo.ErrorDialogParentHandle = startInfo.ErrorDialogParentHandle;
            psInfo.FileName = startInfo.FileName;
            psInfo.LoadUserProfile = startInfo.LoadUserProfile;
            psInfo.RedirectStandardError = startInfo.RedirectStandardError;
            psInfo.RedirectStandardInput = startInfo.RedirectStandardInput;
            psInfo.RedirectStandardOutput = startInfo.RedirectStandardOutput;
            psInfo.StandardErrorEncoding = startInfo.StandardErrorEncoding;
            psInfo.StandardOutputEncoding = startInfo.StandardOutputEncoding;
            psInfo.UseShellExecute = startInfo.UseShellExecute;
            psInfo.WindowStyle = startInfo.WindowStyle;
            psInfo.WorkingDirectory = startInfo.WorkingDirectory;

            // Null Arguments and Domain become empty strings before the start info is used.
            if (psInfo.Arguments == null)
            {
                psInfo.Arguments = "";
            }

            if (psInfo.Domain == null)
            {
                psInfo.Domain = "";
            }

            if (startInfo.Verbs != null && startInfo.Verbs.Length != 0)
            {
                for (int i = 0; i < startInfo.Verbs.Length && i < psInfo.Verbs.Length; i++)
                {
                    psInfo.Verbs[i] = startInfo.Verbs[i];
                }
            }

            // Verb is copied only when set, otherwise the ProcessStartInfo default is kept.
            if (startInfo.Verb != null)
            {
                psInfo.Verb = startInfo.Verb;
            }

            try
            {
                // Nothing is started unless both WorkingDirectory and FileName are set.
                if (psInfo.WorkingDirectory != null && psInfo.FileName != null)
                {
                    if (RunType == ProcessRunType.System)
                    {
                        // A bare file name, with no \ or /, is joined to the working directory,
                        // adding a backslash only if one is missing. For example, C:\Tools plus
                        // a.exe gives C:\Tools\a.exe; a name that already has a path is used as
                        // given.
                        string[] s = startInfo.FileName.Split('\\', '/');
                        if (s.Length == 1)
                        {
                            if (startInfo.WorkingDirectory.EndsWith("\\"))
                            {
                                psInfo.FileName = startInfo.WorkingDirectory + startInfo.FileName;
                            }
                            else
                            {
                                psInfo.FileName = startInfo.WorkingDirectory + "\\" + startInfo.FileName;
                            }
                        }
                        psInfo.WorkingDirectory = startInfo.WorkingDirectory;
                        Process.Start(psInfo);
                    }
                    else
                    {
                        // Splits on backslash only. A path such as C:\Tools\a.exe becomes FileName
                        // a.exe with WorkingDirectory C:\Tools, replacing the supplied directory;
                        // a bare name keeps the supplied one.
                        string[] s = startInfo.FileName.Split('\\');
                        if (s.Length > 1)
                        {
                            psInfo.FileName = s[s.Length - 1];
                            for (int i = 0; i < s.Length - 1; i++)
                            {
                                if (i > 0)
                                {
                                    psInfo.WorkingDirectory += "\\" + s[i];
                                }
                                else
                                {
                                    psInfo.WorkingDirectory = s[i];
                                }
                            }
                        }
                        ImpersonateUser.ImpersonateUserToCreateProcess(psInfo);
                    }
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Kill process
        /// </summary>
        /// <param name="ProcessName">Process Name</param>
        public static void KillProcess(String ProcessName)
        {
            // The name is matched without the .exe extension. The process is killed only when
            // exactly one process has that name, so zero or several matches leave everything
            // running.
            Process[] processes = Process.GetProcessesByName(ProcessName);

            if (processes != null)
            {
                if (processes.Length > 0)
                {
                    if (processes.GetLength(0) == 1)
                        processes[0].Kill();
                }
            }
        }
    }
}
