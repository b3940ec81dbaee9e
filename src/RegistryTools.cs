using System;
using Microsoft.Win32;

namespace ZeroByteHandler
{
    /// <summary>
    /// Reads and writes values under the app's key in HKEY_CURRENT_USER\Software.
    /// </summary>
    class RegistryTools
    {
        /// <summary>
        /// Save Registry Key
        /// </summary>
        /// <param name="appName">Registry path</param>
        /// <param name="name">Value name</param>
        /// <param name="value">Value</param>
        public static void SaveRegistryKey(string appName, string name, Object value)
        {
            RegistryKey regSoftware = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey regKey = regSoftware.CreateSubKey(appName);
            // A string value is stored as REG_SZ text, which Main reads back with ToString and
            // compares to "True".
            regKey.SetValue(name, value);
        }

        /// <summary>
        /// Gets registry key. If not found, the default value is returned.
        /// </summary>
        /// <param name="appName">Registry path</param>
        /// <param name="name">Value name</param>
        /// <param name="default_value">Value returned when the name is not found</param>
        /// <returns></returns>
        public static Object GetRegistryKey(string appName, string name, Object default_value)
        {
            // Reading also creates the app key if it is absent, which is why Software is opened
            // writable here.
            RegistryKey regSoftware = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey regKey = regSoftware.CreateSubKey(appName);
            return regKey.GetValue(name, default_value);
        }
    }
}
