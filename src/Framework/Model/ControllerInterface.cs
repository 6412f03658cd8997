/*
 * Contracts for BIOS access: Int15Interface is the full set of BIOS calls plus a parameterless
 * event for OBR pushes, and IINT15Ctrl is a narrower set that also hands out an Int15Interface.
 */
using Framework.Library.Enum;

namespace Framework.Model.ControllerInterface
{
    public delegate void OBRPushedEventHandler();

    public interface Int15Interface
    {
        event OBRPushedEventHandler OnOBRPushedEvent;
        /// <summary>
        /// Returns two bytes per serial port, with zeros for an index such as 7; the native call
        /// returns a pointer instead.
        /// </summary>
        byte[] GetSerPortState(int indOfSerPort);
        int GetParPortState(int indOfParPort);
        bool EnDisablePassword(bool bEnable, PasswordType PasswordType);
        bool CheckPasswordExistence(PasswordType PasswordType);
        bool SetPassword(PasswordType PasswordType, string strPassword);
        bool CheckPassword(PasswordType PasswordType, string strPassword);
        bool RemoveBIOSPassword(PasswordType PasswordType);
        /// <summary>
        /// Boot order travels as int[] here, while the native setter takes a byte array and a
        /// length.
        /// </summary>
        int[] GetBootSequence();
        bool SetBootSequence(int[] aryBootSequence);
        string GetAssetTag();
        bool SetAssetTag(string AssetTag);
        bool GetFastBootStatus();
        bool SetFastBootStatus(bool FastBootStatus);
        bool GetD2DEnableStatus();
        bool EnableOBREvent(bool bEnable);
        int GetOBRState();
        void ClearOBRState();
    }

    /// <summary>
    /// The Int15 controller that the service side runs
    /// </summary>
    public interface IINT15Ctrl
    {
        Int15Interface GetInt15Instance();
        bool CheckPasswordExistence(PasswordType PasswordType);
        int[] GetBootSequence();
        bool SetBootSequence(int[] aryBootSequence);
        bool GetFastBootStatus();
        bool SetFastBootStatus(bool FastBootStatus);
        bool GetD2DEnableStatus();
        bool EnableOBREvent(bool bEnable);
    }
}
