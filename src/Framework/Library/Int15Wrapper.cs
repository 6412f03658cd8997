/*
 * Declares the entry points of one native BIOS library twice, once per build, with identical
 * signatures in both classes; a 64-bit process can load only the 64-bit library and a 32-bit
 * process only the 32-bit one, so a caller uses the class matching its own bitness. Methods that
 * return IntPtr hand back a pointer into native memory for the caller to read. The char-array
 * setters copy their input into a string and pass it to the private extern of the same name.
 */
using System;
using System.Runtime.InteropServices;
using Framework.Library.Enum;

namespace Framework.Library.Int15Wrapper
{
    /// <summary>
    /// P/Invoke wrapper of the vendor's native Int15 library, its 32-bit build.
    /// Character arrays go to the library as strings, so that they end in a null.
    /// </summary>
    public static class INT15_32
    {
        /// <summary>
        /// The library name has no extension; the runtime resolves it to the platform's library
        /// file on the first call, so a missing library throws DllNotFoundException at that call,
        /// not when the class is loaded.
        /// </summary>
        [DllImport("INT15_32")] public static extern IntPtr GetSerialPortStatus(int indOfSerPort);
        [DllImport("INT15_32")] public static extern IntPtr GetParallelPortStatus();
        /// <summary>
        /// BIOSUserLevel is marshaled as its int value, 0 for Administrator and 1 for User, and the
        /// bool result uses the default four-byte BOOL marshaling.
        /// </summary>
        [DllImport("INT15_32")] public static extern bool IsBIOSPasswordExist(BIOSUserLevel UserLevel);
        /// <summary>
        /// new string copies the array, so later changes to the array do not reach the native side;
        /// a '\0' inside the array ends the string there, and with no CharSet set the text is
        /// marshaled as ANSI, so characters outside the code page may not survive.
        /// </summary>
        public static bool SetBIOSPassword(BIOSUserLevel UserLevel, char[] Password) { return SetBIOSPassword(UserLevel, new string(Password)); }
        [DllImport("INT15_32")] static extern bool SetBIOSPassword(BIOSUserLevel UserLevel, string Password);
        public static bool CheckBIOSPassword(BIOSUserLevel UserLevel, char[] Password) { return CheckBIOSPassword(UserLevel, new string(Password)); }
        [DllImport("INT15_32")] static extern bool CheckBIOSPassword(BIOSUserLevel UserLevel, string Password);
        [DllImport("INT15_32")] public static extern bool RemoveBIOSPassword(BIOSUserLevel UserLevel);
        [DllImport("INT15_32")] public static extern IntPtr GetBootSequence();
        /// <summary>
        /// The array is passed without its size, so Length is the only count the native side
        /// receives; keep it no larger than the array.
        /// </summary>
        [DllImport("INT15_32")] public static extern bool SetBootSequenceNB(byte[] BootSequence, int Length);
        [DllImport("INT15_32")] public static extern IntPtr GetAssetTag();
        public static bool SetAssetTag(char[] AssetTag) { return SetAssetTag(new string(AssetTag)); }
        [DllImport("INT15_32")] static extern bool SetAssetTag(string AssetTag);
        [DllImport("INT15_32")] public static extern bool GetFastBoot();
        [DllImport("INT15_32")] public static extern bool SetFastBoot(bool FastBoot);
        [DllImport("INT15_32")] public static extern bool GetD2DBIOS();
        [DllImport("INT15_32")] public static extern int GetOBRState();
        /// <summary>
        /// Returns nothing, so the caller has no sign of whether the clear took effect.
        /// </summary>
        [DllImport("INT15_32")] public static extern void ClearOBRState();
    }

    /// <summary>
    /// P/Invoke wrapper of the vendor's native Int15 library, its 64-bit build
    /// </summary>
    public static class INT15_64
    {
        /// <summary>
        /// Same entry points as INT15_32, bound to the 64-bit library; a signature changed in one
        /// class has to change in the other too, or the two builds behave differently for the same
        /// call.
        /// </summary>
        [DllImport("INT15_64")] public static extern IntPtr GetSerialPortStatus(int indOfSerPort);
        [DllImport("INT15_64")] public static extern IntPtr GetParallelPortStatus();
        [DllImport("INT15_64")] public static extern bool IsBIOSPasswordExist(BIOSUserLevel UserLevel);
        public static bool SetBIOSPassword(BIOSUserLevel UserLevel, char[] Password) { return SetBIOSPassword(UserLevel, new string(Password)); }
        [DllImport("INT15_64")] static extern bool SetBIOSPassword(BIOSUserLevel UserLevel, string Password);
        public static bool CheckBIOSPassword(BIOSUserLevel UserLevel, char[] Password) { return CheckBIOSPassword(UserLevel, new string(Password)); }
        [DllImport("INT15_64")] static extern bool CheckBIOSPassword(BIOSUserLevel UserLevel, string Password);
        [DllImport("INT15_64")] public static extern bool RemoveBIOSPassword(BIOSUserLevel UserLevel);
        [DllImport("INT15_64")] public static extern IntPtr GetBootSequence();
        [DllImport("INT15_64")] public static extern bool SetBootSequenceNB(byte[] BootSequence, int Length);
        [DllImport("INT15_64")] public static extern IntPtr GetAssetTag();
        public static bool SetAssetTag(char[] AssetTag) { return SetAssetTag(new string(AssetTag)); }
        [DllImport("INT15_64")] static extern bool SetAssetTag(string AssetTag);
        [DllImport("INT15_64")] public static extern bool GetFastBoot();
        [DllImport("INT15_64")] public static extern bool SetFastBoot(bool FastBoot);
        [DllImport("INT15_64")] public static extern bool GetD2DBIOS();
        [DllImport("INT15_64")] public static extern int GetOBRState();
        [DllImport("INT15_64")] public static extern void ClearOBRState();
    }
}
