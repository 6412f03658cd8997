using System;
using Framework.Library.Struct;
using Framework.Library;
using Framework.Model.ControllerInterface;
using Framework.Library.Enum;

namespace Framework.Utility.CommonFunctions
{
    /// <summary>
    /// Forwards password existence, boot sequence, fast boot, D2D and OBR enabling to a controller.
    /// Every other member returns a fixed value without calling native code.
    /// </summary>
    public class Int15_WMI : Int15Interface
    {
        /// <summary>
        /// CallFrom.Service is not WMI, so the factory returns a native implementation chosen by
        /// pointer size, never another Int15_WMI. The cast throws InvalidCastException if that
        /// object does not implement IINT15Ctrl.
        /// </summary>
        readonly IINT15Ctrl Int15RemoteController = (IINT15Ctrl)new Utility_Int15_Lib().GetInt15Funcs(Utility_Int15_Lib.CallFrom.Service);

        public event OBRPushedEventHandler OnOBRPushedEvent;

        public void GetWMIInstance()
        {
            // The returned instance is discarded.
            Int15RemoteController.GetInt15Instance();
        }

        #region Remote calling

        #region Serial/Parallel
        public byte[] GetSerPortState(int indOfSerPort)
        {
            return new byte[2];
        }

        public int GetParPortState(int indOfParPort)
        {
            return 0;
        }
        #endregion

        #region Password
        public bool EnDisablePassword(bool bEnable, PasswordType PasswordType)
        {
            return false;
        }

        public bool CheckPasswordExistence(PasswordType PasswordType)
        {
            return Int15RemoteController.CheckPasswordExistence(PasswordType);
        }

        public bool SetPassword(PasswordType PasswordType, string strPassword)
        {
            return false;
        }

        public bool CheckPassword(PasswordType PasswordType, string strPassword)
        {
            return false;
        }

        /// <summary>
        /// Reports success without removing anything. The other password setters here report false
        /// instead.
        /// </summary>
        public bool RemoveBIOSPassword(PasswordType PasswordType)
        {
            return true;
        }
        #endregion

        #region Boot Device
        /// <summary>
        /// Get boot sequence
        /// </summary>
        /// <returns>array of Boot sequence ID</returns>
        public int[] GetBootSequence()
        {
            return Int15RemoteController.GetBootSequence();
            
        }

        /// <summary>
        /// Set boot sequence
        /// </summary>
        /// <param name="aryBootSequence">array of Boot sequence ID</param>
        /// <returns>Sucess or not</returns>
        public bool SetBootSequence(int[] aryBootSequence)
        {
            // The native implementation converts each ID to a byte, so IDs outside 0..255 throw
            // there.
            return Int15RemoteController.SetBootSequence(aryBootSequence);
        }
        #endregion

        #region Other Common functions
        /// <summary>
        /// Get Asset Tag String
        /// </summary>
        /// <returns>Asset Tag String</returns>
        public string GetAssetTag()
        {
            return "";
        }

        /// <summary>
        /// Set Asset Tag
        /// </summary>
        /// <param name="AssetTag">String to set</param>
        /// <returns></returns>
        public bool SetAssetTag(string AssetTag)
        {
            return false;
        }

        /// <summary>
        /// Get FastBoot info
        /// </summary>
        /// <returns>true: FastBoot is enabled. false: FastBoot is disabled.</returns>
        public bool GetFastBootStatus()
        {
            return Int15RemoteController.GetFastBootStatus();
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
            return Int15RemoteController.SetFastBootStatus(FastBootStatus);
        }

        public bool GetD2DEnableStatus()
        {
            return Int15RemoteController.GetD2DEnableStatus();
        }

        #endregion
        #endregion

        #region OBR Actions
        public bool EnableOBREvent(bool bEnable)
        {
            return Int15RemoteController.EnableOBREvent(bEnable);
        }

        /// <summary>
        /// Always 0, which is neither the pressed state (1) nor the disabled state (2).
        /// </summary>
        public int GetOBRState()
        {
            return 0x0;
        }

        public void ClearOBRState()
        {
            return;
        }
        #endregion
    }
}
