/*
 * Manages a per-user startup entry: a string value under the current user's Run key that holds
 * this assembly's full path. The write, remove and check methods each open the key with
 * CreateSubKey, which creates the key if it is absent.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;

namespace ScpServerTray
{
    internal static class RegistryHelper
    {
        private const string VALUE_NAME = "ValteMex SCP Server Tray App";
        private const string KEY_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public static void WriteRegistryKey()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(KEY_PATH))
            {
                key.SetValue(VALUE_NAME, GetPathToExe(), RegistryValueKind.String);
            }
        }

        public static void RemoveRegistryKey()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(KEY_PATH))
            {
                // "Foo" is the default returned for a missing value, so DeleteValue runs only when
                // an entry exists and cannot fail on a missing name.
                if (!key.GetValue(VALUE_NAME, "Foo").Equals("Foo"))
                {
                    key.DeleteValue(VALUE_NAME);
                }
            }
        }

        public static bool IsRegistryKeyPresent()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY_PATH))
            {
                var value = key.GetValue(VALUE_NAME, "Foo").ToString();
                if (value.Equals("Foo"))
                    return false;

                // The path match ignores case; an entry naming any other path reports false.
                if (value.Equals(GetPathToExe(), StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
        private static string GetPathToExe()
        {
            return Path.GetFullPath(typeof(RegistryHelper).Assembly.Location);
        }
    }
}
