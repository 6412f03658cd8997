/*
 * Serves hardware settings through the 32-bit native wrapper aliased as Int15: serial and parallel
 * port status, BIOS passwords, boot order, asset tag, fast-boot and D2D flags, and a polled button
 * state. Where the wrapper returns a pointer, the getters read bytes from it with Marshal and fall
 * back to zero, empty or null when the pointer is IntPtr.Zero. The button state is the only state
 * kept between calls. EnableOBREvent(true) clears the latched state and starts a one-second timer;
 * each tick reads the state, raises OnOBRPushedEvent on a press and clears the latch.
 * EnableOBREvent(false) stops the timer.
 */
using System;
using Framework.Library;
using Int15 = Framework.Library.Int15Wrapper.INT15_32;
using Framework.Model.ControllerInterface;
using Framework.Library.Enum;

namespace Framework.Utility.CommonFunctions
{
    public class Int15_32 : Int15Interface, IINT15Ctrl
    {
        #region Variables for OBR
        /// <summary>
        /// Created by the first successful EnableOBREvent(true) and kept for later calls; stopping
        /// only clears Enabled.
        /// </summary>
        private System.Timers.Timer OBRPollingTimer = null;
        /// <summary>
        /// Raised from the timer handler, which System.Timers.Timer runs on a thread-pool thread,
        /// so subscribers that touch UI must marshal back to their own thread.
        /// </summary>
        public event OBRPushedEventHandler OnOBRPushedEvent;
        #endregion

        public Int15Interface GetInt15Instance()
        {
            // Returns this same object, so callers reaching it through IINT15Ctrl share its timer
            // and event.
            return this;
        }

        #region Serial/Parallel
        public byte[] GetSerPortState(int indOfSerPort)
        {
            IntPtr portStatePtr = Int15.GetSerialPortStatus(indOfSerPort);
            byte[] portState = new byte[2];
            portState[0] = 0;
            portState[1] = 0;
            // When the wrapper returns IntPtr.Zero the result stays {0, 0}; otherwise element 0 is
            // the byte at offset 0 and element 1 the byte at offset 4 of the returned block.
            if (portStatePtr != IntPtr.Zero)
            {
                portState[0] = System.Runtime.InteropServices.Marshal.ReadByte(portStatePtr, 0);
                portState[1] = System.Runtime.InteropServices.Marshal.ReadByte(portStatePtr, 4);
            }
            return portState;
        }

        public int GetParPortState(int indOfParPort)
        {
            IntPtr portStatePtr = Int15.GetParallelPortStatus();
            int state = 0;
            if (portStatePtr != IntPtr.Zero)
            {
                byte portState = System.Runtime.InteropServices.Marshal.ReadByte(portStatePtr, 0);
                // Bit 0 clear gives 0; bit 0 set gives 1 when bit 1 is also set and 2 when it is
                // clear. For example 0x03 gives 1, 0x01 gives 2 and 0x02 gives 0; a null pointer
                // also gives 0.
                if ((portState & 0x01) != 0)
                {
                    if ((portState & 0x02) != 0)
                    {
                        state = 0x01;
                    }
                    else
                    {
                        state = 0x02;
                    }
                }
                else
                {
                    state = 0x00;
                }
            }
            return state;
        }
        #endregion

        #region Password
        public bool EnDisablePassword(bool bEnable, PasswordType PasswordType)
        {
            return false;
        }
        public bool CheckPasswordExistence(PasswordType PasswordType)
        {
            bool bPwdExist;
            // PasswordType.Administrator maps to the administrator BIOS level; every other
            // PasswordType value is treated as the user level. SetPassword, CheckPassword and
            // RemoveBIOSPassword repeat the same mapping.
            if (PasswordType == PasswordType.Administrator)
            {
                bPwdExist = Int15.IsBIOSPasswordExist(BIOSUserLevel.Administrator);
            }
            else
            {
                bPwdExist = Int15.IsBIOSPasswordExist(BIOSUserLevel.User);
            }
            return bPwdExist;
        }

        public bool SetPassword(PasswordType PasswordType, string strPassword)
        {
            BIOSUserLevel UserLevel;
            if (PasswordType == PasswordType.Administrator)
            {
                UserLevel = BIOSUserLevel.Administrator;
            }
            else
            {
                UserLevel = BIOSUserLevel.User;
            }
            // The password is passed to the wrapper as a char array; a null strPassword throws
            // NullReferenceException here, before any native call.
            return Int15.SetBIOSPassword(UserLevel, strPassword.ToCharArray());
        }

        public bool CheckPassword(PasswordType PasswordType, string strPassword)
        {
            BIOSUserLevel UserLevel;
            if (PasswordType == PasswordType.Administrator)
            {
                UserLevel = BIOSUserLevel.Administrator;
            }
            else
            {
                UserLevel = BIOSUserLevel.User;
            }
            // Returns the wrapper's verdict for the chosen level; a null strPassword throws just
            // as it does in SetPassword.
            return Int15.CheckBIOSPassword(UserLevel, strPassword.ToCharArray());
        }

        public bool RemoveBIOSPassword(PasswordType PasswordType)
        {
            BIOSUserLevel UserLevel;
            if (PasswordType == PasswordType.Administrator)
            {
                UserLevel = BIOSUserLevel.Administrator;
            }
            else
            {
                UserLevel = BIOSUserLevel.User;
            }
            return Int15.RemoveBIOSPassword(UserLevel);
        }
        #endregion

        #region Boot Device
        /// <summary>
        /// Get boot sequence
        /// </summary>
        /// <returns>array of Boot sequence ID</returns>
        public int[] GetBootSequence()
        {
            // call Int15 function
            IntPtr bootSeqInfoPtr = Int15.GetBootSequence();
            int index = 0;
            int emptyCount = 0;
            // A null pointer returns null rather than an empty array, so callers must check for
            // null.
            if (bootSeqInfoPtr != IntPtr.Zero)
            {
                byte curByte;
                // Scans until a 0xff byte or until four zero bytes in a row. On the fourth zero,
                // index is pulled back by 3, which keeps the first zero of the run. For example,
                // 3,1,0,0,0,0 stops with index 3 and yields {3,1,0}, while 3,1,0xff yields {3,1}.
                while ((curByte = System.Runtime.InteropServices.Marshal.ReadByte(bootSeqInfoPtr, index)) != 0xff)
                {
                    index++;
                    if (curByte == 0)
                    {
                        emptyCount++;
                    }
                    else
                    {
                        emptyCount = 0;
                    }
                    if (emptyCount == 4)
                    {
                        index -= 3;
                        break;
                    }
                }

                // A second pass copies the counted bytes, widened to int, so each entry is 0 to
                // 255.
                int[] bootSeq = new int[index];

                for (int i = 0; i < index; i++)
                {
                    bootSeq[i] = System.Runtime.InteropServices.Marshal.ReadByte(bootSeqInfoPtr, i);
                }
                return bootSeq;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Set boot sequence
        /// </summary>
        /// <param name="aryBootSequence">array of Boot sequence ID</param>
        /// <returns>Sucess or not</returns>
        public bool SetBootSequence(int[] aryBootSequence)
        {
            int aryLength = aryBootSequence.Length;
            byte[] aryBootSeq = new byte[aryLength];

            for (int i = 0; i < aryLength; i++)
            {
                // Convert.ToByte throws OverflowException for any entry outside 0 to 255 before
                // the wrapper is called; a null array throws at Length.
                aryBootSeq[i] = System.Convert.ToByte(aryBootSequence[i]);
            }
            aryLength = aryBootSequence.Length;
            // The array goes to the wrapper together with its count; no terminator byte is
            // appended.
            return Int15.SetBootSequenceNB(aryBootSeq, aryLength);
        }
        #endregion

        #region Other Common functions
        /// <summary>
        /// Get Asset Tag String
        /// </summary>
        /// <returns>Asset Tag String</returns>
        public string GetAssetTag()
        {
            string assetTag = "";
            IntPtr assetTagPtr = Int15.GetAssetTag();
            // IntPtr.Zero yields an empty string; otherwise PtrToStringAnsi reads up to the first
            // null byte.
            if (assetTagPtr != IntPtr.Zero)
            {
                assetTag = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(assetTagPtr);
            }
            return assetTag;
        }

        /// <summary>
        /// Set Asset Tag
        /// </summary>
        /// <param name="AssetTag">String to set</param>
        /// <returns></returns>
        public bool SetAssetTag(string AssetTag)
        {
            // A null AssetTag throws NullReferenceException before the wrapper is called.
            return Int15.SetAssetTag(AssetTag.ToCharArray());
        }

        /// <summary>
        /// Get FastBoot info
        /// </summary>
        /// <returns>true: FastBoot is enabled. false: FastBoot is disabled.</returns>
        public bool GetFastBootStatus()
        {
            return Int15.GetFastBoot();
        }

        /// <summary>
        /// Set FastBoot Enable/Disable info
        /// </summary>
        /// <param name="FastBootStatus">
        /// true: FastBoot is enabled. false: FastBoot is disabled.
        /// </param>
        /// <returns></returns>
        public bool SetFastBootStatus(bool FastBootStatus)
        {
            return Int15.SetFastBoot(FastBootStatus);
        }

        public bool GetD2DEnableStatus()
        {
            return Int15.GetD2DBIOS();
        }

        #endregion

        #region OBR Actions
        public bool EnableOBREvent(bool bEnable)
        {
            if (bEnable)//Start listen to OBR Event.
            {
                // A wrapper state of 2 counts as the feature being off, so nothing starts and
                // false is returned. Any other value clears the latched state first, so a press
                // recorded before listening began is not reported.
                if (Int15.GetOBRState() != 2) //BIOS OBR is enable
                {
                    Int15.ClearOBRState();
                    
                    if (OBRPollingTimer == null)
                    {
                        // Polls every 1000 ms; AutoReset keeps it firing until
                        // EnableOBREvent(false) clears Enabled.
                        OBRPollingTimer = new System.Timers.Timer(1000);
                    }
                    OBRPollingTimer.Enabled = true;
                    OBRPollingTimer.AutoReset = true;
                    OBRPollingTimer.Elapsed += this.OBRPollingTimerElapsed;
                    return true;
                }
                else
                {
                    //OBR is disable
                    return false;
                }
            }
            else//Stop listen to OBR Event.
            {
                // Returns true even when no timer was ever created.
                if (OBRPollingTimer != null)
                {
                    OBRPollingTimer.Enabled = false;
                }
                return true;

            }
        }

        private void OBRPollingTimerElapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // GetOBRState clears state 1 as soon as it reads it, so each press is seen by one tick
            // only, and the timer keeps running for later presses.
            if (GetOBRState() == 1) //1: Button is pressed
            {
                OnOBRPushedEvent();

                Int15.ClearOBRState();
            }
        }

        public int GetOBRState()
        {
            // State 1 is cleared right after it is read, so a second call returns the cleared
            // value instead of 1 again; other values are returned as read.
            int state = Int15.GetOBRState();
            if (state == 1)
            {
                Int15.ClearOBRState();
            }
            return state;
        }

        public void ClearOBRState()
        {
            Int15.ClearOBRState();
        }
        #endregion
    }
}
