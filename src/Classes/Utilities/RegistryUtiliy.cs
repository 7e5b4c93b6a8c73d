/*
 * Stores and reads string values under a per-product key in the current user's registry hive. Both
 * methods upper-case the value name so they stay consistent, and reading returns null when the key
 * or the value is absent.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace norletro.Classes.Utilities
{
    class RegistryUtiliy
    {
        public static void WriteToRegistry(string keyName, string value)
        {
            string subKey = @"SOFTWARE\Dalbefen\" + Application.ProductName.ToUpper();
            RegistryKey key = Registry.CurrentUser.CreateSubKey(subKey);
            key.SetValue(keyName.ToUpper(), value);
        }

        public static string ReadRegistry(string keyName)
        {
            string subKey = @"SOFTWARE\Dalbefen\" + Application.ProductName.ToUpper();
            RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey);
            if (key == null)
                return null;
            else
                return key.GetValue(keyName.ToUpper())?.ToString();
        }
    }
}
