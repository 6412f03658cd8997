/*
 * Chooses the Int15Interface implementation for a caller: the WMI-backed one for CallFrom.WMI,
 * otherwise the native wrapper that matches the process bitness. The choice is also stored in
 * int15Funcs.
 */
using System;
using Framework.Library;

using Int15 = Framework.Library.Int15Wrapper.INT15_32;
using Framework.Model.ControllerInterface;
using Framework.Library.Enum;
using System.Runtime.CompilerServices;

namespace Framework.Utility.CommonFunctions
{
    public class Utility_Int15_Lib
    {
        public enum CallFrom : uint { Client = 1, Service, WMI };
        public Int15Interface int15Funcs = null;

        public Int15Interface GetInt15Funcs(CallFrom callFrom)
        {
            if (callFrom != CallFrom.WMI)
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one.
                if (IntPtr.Size == 4)
                {
                    int15Funcs = new Int15_32();
                }
                else
                {
                    int15Funcs = new Int15_64();
                }
            }
            else
            {
                int15Funcs = new Int15_WMI();
            }
            return int15Funcs;
        }
    }
}
