/*
 * Option sets for the framework's BIOS, settings, registry and process calls; BIOSUserLevel pins
 * its values at zero and one.
 */
namespace Framework.Library.Enum
{
    public enum PasswordType { Administrator, User }

    public enum SettingScope { Local, Global }

    public enum RegistryRoot { ClassesRoot, CurrentConfig, LocalMachine, Users }

    public enum ProcessRunType { System, User }

    public enum BIOSUserLevel { Administrator = 0, User = 1 }
}
