/*
 * Plain data carriers: ConfigurationValue holds one stored setting as a name/value pair, and
 * ProcessParam holds the start options for a process to launch.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace Framework.Library.Struct
{
    public struct ConfigurationValue
    {
        public string Name;
        public string Value;
    }

    public struct ProcessParam
    {
        public string Arguments;
        public bool CreateNoWindow;
        public string Domain;
        public bool ErrorDialog;
        public IntPtr ErrorDialogParentHandle;
        public string FileName;
        public bool LoadUserProfile;
        public bool RedirectStandardError;
        public bool RedirectStandardInput;
        public bool RedirectStandardOutput;
        public Encoding StandardErrorEncoding;
        public Encoding StandardOutputEncoding;
        public bool UseShellExecute;
        public ProcessWindowStyle WindowStyle;
        public string WorkingDirectory;
        /// <summary>
        /// A writable array here, unlike ProcessStartInfo.Verbs, which is read-only and filled in
        /// from the file being started.
        /// </summary>
        public string[] Verbs;
        public string Verb;
    }
}
