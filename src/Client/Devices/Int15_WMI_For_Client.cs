using System;
using Framework.Library.Struct;
using Framework.Library;
using Framework.Model.ControllerInterface;
using Framework.Library.Enum;

namespace Framework.Utility.CommonFunctions
{
    /// <summary>
    /// Every member returns a fixed value and no native or remote call is made.
    /// </summary>
    public class Int15_WMI_For_Client : Int15Interface
    {
        public event OBRPushedEventHandler OnOBRPushedEvent;

        public void GetWMIInstance()
        {
        }

        #region Remote calling

        #region Serial/Parallel
        public byte[] GetSerPortState(int indOfSerPort)
        {
            // Returns the same two zero bytes that Int15_64 returns when no status is available.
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
            return false;
        }

        public bool SetPassword(PasswordType PasswordType, string strPassword)
        {
            return false;
        }

        public bool CheckPassword(PasswordType PasswordType, string strPassword)
        {
            return false;
        }

        public bool RemoveBIOSPassword(PasswordType PasswordType)
        {
            // Returns true, matching Int15_WMI, while the other password members return false.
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
            // Returns null, like Int15_64 when the native buffer is missing, so callers must
            // handle null.
            return null;

        }

        /// <summary>
        /// Set boot sequence
        /// </summary>
        /// <param name="aryBootSequence">array of Boot sequence ID</param>
        /// <returns>Sucess or not</returns>
        public bool SetBootSequence(int[] aryBootSequence)
        {
            return false;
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
            return false;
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
            return false;
        }

        public bool GetD2DEnableStatus()
        {
            return false;
        }

        #endregion
        #endregion

        #region OBR Actions
        /// <summary>
        /// Returns false, the result Int15_64 gives when OBR is disabled.
        /// </summary>
        public bool EnableOBREvent(bool bEnable)
        {
            return false;
        }

        public int GetOBRState()
        {
            // Returns 2, the value that Int15_64.EnableOBREvent treats as OBR disabled.
            return 2;
        }

        public void ClearOBRState()
        {
            return;
        }
        #endregion

    }
}
