/*
 * Reads and writes per-application settings as named registry values under a fixed path plus the
 * application name. SettingScope.Local uses HKEY_LOCAL_MACHINE and any other scope uses
 * HKEY_CURRENT_USER. Write creates the key if needed, while Read, Exist and Remove only open it
 * and treat a missing key as having no values. Write ends impersonation for Global scope but never
 * starts it, so any impersonation must already be in place before the call. A second class opens
 * or creates subkeys under a hive chosen by a RegistryRoot value.
 */
using System;
using Microsoft.Win32;
using Framework.Library;
using Framework.Library.Struct;
using Framework.Library.Enum;
using System.Collections;

namespace Framework.Utility.CommonFunctions
{
    public class Utility_Config_Lib
    {
        /// <summary>
        /// Ends with a backslash; each method appends eAPName and another backslash, so eAPName
        /// "App" gives a path ending in Config\App\.
        /// </summary>
        static string ConfigRegPath = "Software\\Alririo\\Empowering Technology 3.0\\Framework\\Config\\";
        
        #region Registry Method

        /// <summary>
        /// Write Key and Value
        /// </summary>
        /// <param name="GlobalSetting">Local/Global setting</param>
        /// <param name="VariableName">Key</param>
        /// <param name="VariableValue">Value</param>
        /// <param name="aryParams">list of ConfigurationValue</param>
        public static void Write(string eAPName, SettingScope GlobalSetting, string VariableName, string VariableValue, ArrayList aryParams)
        {
            RegistryKey m_RegKeyParent = null;

            ConfigurationValue CfgVal = new ConfigurationValue();
            string strRegPath = ConfigRegPath + eAPName + @"\";

            // Local selects HKEY_LOCAL_MACHINE; any other scope selects HKEY_CURRENT_USER.
            if (GlobalSetting == SettingScope.Local)
            {
                m_RegKeyParent = Registry.LocalMachine.CreateSubKey(strRegPath);
            }
            else
            {
                m_RegKeyParent = Registry.CurrentUser.CreateSubKey(strRegPath);
            }

            if (m_RegKeyParent != null)
            {
                int nCount = 0;
                if (aryParams != null)
                {
                    nCount = aryParams.Count;
                }
                // With no list, or an empty one, only VariableName and VariableValue are written.
                // With a non-empty list, each entry's Name and Value are written and VariableName
                // is ignored.
                if (nCount == 0)
                {
                    m_RegKeyParent.SetValue(VariableName, VariableValue);
                }

                for (int i = 0; i < nCount; i++)
                {
                    // Every element must be a ConfigurationValue, or the cast throws
                    // InvalidCastException partway through, with earlier values already written.
                    CfgVal = (ConfigurationValue)aryParams[i];
                    m_RegKeyParent.SetValue(CfgVal.Name, CfgVal.Value);
                }

                m_RegKeyParent.Close();
            }

            // Stop to Impersonate User
            if (GlobalSetting == SettingScope.Global)
            {
                // Runs whether or not the key could be created.
                ImpersonateUser.StopToImpersonateCurrentUser();
            }
        }

        /// <summary>
        /// Read Value by Key
        /// </summary>
        /// <param name="GlobalSetting">Local/Global setting</param>
        /// <param name="VariableName">Key</param>
        /// <returns>string of Value </returns>
        public static ArrayList Read(string eAPName, SettingScope GlobalSetting, string VariableName)
        {
            ConfigurationValue Value = new ConfigurationValue();
            ArrayList CfgValues = new ArrayList();

            RegistryKey m_RegKeyParent = null;
            string strRegPath = ConfigRegPath + eAPName + @"\";

            string oValueSettingVar = "";

            if (GlobalSetting == SettingScope.Local)
            {
                m_RegKeyParent = Registry.LocalMachine.OpenSubKey(strRegPath, false);
            }
            else
            {
                m_RegKeyParent = Registry.CurrentUser.OpenSubKey(strRegPath, false);
            }
            // A missing key gives an empty list, not null.
            if (m_RegKeyParent == null)
            {
                return CfgValues;
            }
            // A null or empty VariableName lists every value under the key, one entry per name, in
            // the order GetValueNames returns them.
            if (string.IsNullOrEmpty(VariableName))
            {
                string[] KeyArray = m_RegKeyParent.GetValueNames();

                CfgValues.Clear();
                for (int i = 0; i < KeyArray.Length; i++)
                {
                    if (m_RegKeyParent.GetValue(KeyArray[i]) != null)
                    {
                        // Non-string values come back as their ToString text; for example, a DWORD
                        // of 5 becomes "5".
                        oValueSettingVar = m_RegKeyParent.GetValue(KeyArray[i]).ToString();
                    }
                    Value.Value = oValueSettingVar;
                    Value.Name = KeyArray[i];
                    CfgValues.Add(Value);
                }
            }
            else
            {
                // A missing value still yields one entry with an empty Value, so use Exist to tell
                // a missing value from an empty one.
                if (m_RegKeyParent.GetValue(VariableName) != null)
                    oValueSettingVar = m_RegKeyParent.GetValue(VariableName).ToString();

                Value.Value = oValueSettingVar;
                Value.Name = VariableName;
                CfgValues.Add(Value);
            }

            return CfgValues;
        }

        /// <summary>
        /// Check Key is exist or not
        /// </summary>
        /// <param name="GlobalSetting">Local/Global setting</param>
        /// <param name="VariableName">Key</param>
        /// <returns>true: exist, false: doesn't exist</returns>
        public static bool Exist(string eAPName, SettingScope GlobalSetting, string VariableName)
        {
            RegistryKey m_RegKeyParent = null;
            string strRegPath = ConfigRegPath + eAPName + @"\";

            if (GlobalSetting == SettingScope.Local)
            {
                m_RegKeyParent = Registry.LocalMachine.OpenSubKey(strRegPath, false);
            }
            else
            {
                m_RegKeyParent = Registry.CurrentUser.OpenSubKey(strRegPath, false);
            }

            // True only when both the key and the named value exist; a null VariableName checks
            // the key's default value.
            if (m_RegKeyParent != null)
            {
                if (m_RegKeyParent.GetValue(VariableName) == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Delete Key
        /// </summary>
        /// <param name="GlobalSetting">Local/Global setting</param>
        /// <param name="VariableName">Key</param>
        public static void Remove(string eAPName, SettingScope GlobalSetting, string VariableName)
        {
            RegistryKey m_RegKeyParent = null;
            string strRegPath = ConfigRegPath + eAPName + @"\";

            if (GlobalSetting == SettingScope.Local)
            {
                m_RegKeyParent = Registry.LocalMachine.OpenSubKey(strRegPath, true);
            }
            else
            {
                m_RegKeyParent = Registry.CurrentUser.OpenSubKey(strRegPath, true);
            }
            if (m_RegKeyParent != null)
            {
                // Passing false makes a missing value a no-op instead of an exception; a missing
                // key also does nothing.
                m_RegKeyParent.DeleteValue(VariableName, false);
                m_RegKeyParent.Close();
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps a RegistryRoot to the matching hive. Any root other than the four handled ones returns
    /// null, and the caller owns any key returned and should close it.
    /// </summary>
    public class Utility_Registry_Lib
    {
        /// <summary>
        /// Returns null when the subkey does not exist; writeable false opens it read-only.
        /// </summary>
        public RegistryKey OpenSubKey(RegistryRoot regRoot, string name, bool writeable)
        {
            RegistryKey rkey = null;
            switch (regRoot)
            {
                case RegistryRoot.ClassesRoot:
                    rkey = Registry.ClassesRoot.OpenSubKey(name,writeable);
                    break;
                case RegistryRoot.CurrentConfig:
                    rkey = Registry.CurrentConfig.OpenSubKey(name, writeable);
                    break;
                case RegistryRoot.LocalMachine:
                    rkey = Registry.LocalMachine.OpenSubKey(name, writeable);
                    break;
                case RegistryRoot.Users:
                    rkey = Registry.Users.OpenSubKey(name, writeable);
                    break;
                default:
                    rkey = null;
                    break;
            }
            return rkey;
        }

        /// <summary>
        /// Opens the subkey if it already exists and otherwise creates it, along with any missing
        /// parents; the key returned is writable.
        /// </summary>
        public RegistryKey CreateSubKey(RegistryRoot regRoot, string subkey)
        {
            RegistryKey rkey = null;
            switch (regRoot)
            {
                case RegistryRoot.ClassesRoot:
                    rkey = Registry.ClassesRoot.CreateSubKey(subkey);
                    break;
                case RegistryRoot.CurrentConfig:
                    rkey = Registry.CurrentConfig.CreateSubKey(subkey);
                    break;
                case RegistryRoot.LocalMachine:
                    rkey = Registry.LocalMachine.CreateSubKey(subkey);
                    break;
                case RegistryRoot.Users:
                    rkey = Registry.Users.CreateSubKey(subkey);
                    break;
                default:
                    rkey = null;
                    break;
            }
            return rkey;
        }
    }
}
