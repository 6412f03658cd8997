/*
 * Checks the settings library against the real registry. Each run writes under a fresh GUID-named
 * application key and deletes it in finally, so runs neither collide nor leave keys behind. Local
 * scope maps to HKEY_LOCAL_MACHINE and Global to HKEY_CURRENT_USER, and the registry library test
 * reads back a key it created itself.
 */
using System;
using System.Collections;
using System.Linq;
using Framework.Library.Enum;
using Framework.Library.Struct;
using Framework.Utility.CommonFunctions;
using Microsoft.Win32;
using Xunit;

namespace Framework.Utility.CommonFunctions.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// Every setting lives under this path plus the application name, in the hive chosen by
        /// scope.
        /// </summary>
        const string ConfigRegPath = "Software\\Alririo\\Empowering Technology 3.0\\Framework\\Config\\";

        [Theory]
        [InlineData(SettingScope.Local)]
        [InlineData(SettingScope.Global)]
        public void WritesReadsTestsAndRemovesValues(SettingScope scope)
        {
            string ap = "Test" + Guid.NewGuid().ToString("N");
            RegistryKey root = scope == SettingScope.Local ? Registry.LocalMachine : Registry.CurrentUser;
            try
            {
                // An empty name reads every value, and a key that does not exist yet yields an
                // empty list.
                Assert.Empty(Utility_Config_Lib.Read(ap, scope, ""));
                Assert.False(Utility_Config_Lib.Exist(ap, scope, "Theme"));

                Utility_Config_Lib.Write(ap, scope, "Theme", "Dark", null);
                // With a null name and value, Write stores each entry of the list instead.
                Utility_Config_Lib.Write(ap, scope, null, null, new ArrayList
                {
                    new ConfigurationValue { Name = "Size", Value = "12" },
                    new ConfigurationValue { Name = "Font", Value = "Serif" },
                });
                // Reads the hive directly, so the test also pins down where the value is stored.
                Assert.Equal("Dark", root.OpenSubKey(ConfigRegPath + ap).GetValue("Theme"));

                var one = (ConfigurationValue)Assert.Single(Utility_Config_Lib.Read(ap, scope, "Theme"));
                Assert.Equal("Theme", one.Name);
                Assert.Equal("Dark", one.Value);
                var all = Utility_Config_Lib.Read(ap, scope, "").Cast<ConfigurationValue>().ToDictionary(v => v.Name, v => v.Value);
                Assert.Equal(3, all.Count);
                Assert.Equal("Dark", all["Theme"]);
                Assert.Equal("12", all["Size"]);
                Assert.Equal("Serif", all["Font"]);

                Assert.True(Utility_Config_Lib.Exist(ap, scope, "Theme"));
                Utility_Config_Lib.Remove(ap, scope, "Theme");
                Assert.False(Utility_Config_Lib.Exist(ap, scope, "Theme"));
                // Removing a value that is already gone does not throw and leaves other values in
                // place.
                Utility_Config_Lib.Remove(ap, scope, "Theme");
                Assert.True(Utility_Config_Lib.Exist(ap, scope, "Size"));
            }
            finally
            {
                // Passing false stops DeleteSubKeyTree from throwing when the key was never
                // created.
                root.DeleteSubKeyTree(ConfigRegPath + ap, false);
            }
        }

        [Fact]
        public void RegistryLibCreatesAndOpensKeys()
        {
            string path = "Software\\Alririo\\Test" + Guid.NewGuid().ToString("N");
            var lib = new Utility_Registry_Lib();
            try
            {
                // OpenSubKey returns null for a key that does not exist.
                Assert.Null(lib.OpenSubKey(RegistryRoot.LocalMachine, path, false));
                // The created key is writable and is closed before it is reopened for reading.
                RegistryKey key = lib.CreateSubKey(RegistryRoot.LocalMachine, path);
                key.SetValue("Owner", "IT");
                key.Close();
                Assert.Equal("IT", lib.OpenSubKey(RegistryRoot.LocalMachine, path, false).GetValue("Owner"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
            }
        }
    }
}
