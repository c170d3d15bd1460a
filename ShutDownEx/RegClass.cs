/*
 * Reads and writes named values under HKEY_LOCAL_MACHINE\SOFTWARE\ShutDownEx, either as plain
 * strings or as multi-string arrays. GetRegistryEx first calls CheckRegistry, which replaces a
 * plain-string value with an empty multi-string so that the later cast to string[] holds. A
 * missing key shows up as a NullReferenceException from a null OpenSubKey result; it is reported
 * in a message box, and the method returns null or false.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ShutDownEx
{
    class WinRegistry
    {
        /// <summary>
        /// Subkey path relative to HKEY_LOCAL_MACHINE, shared by every method.
        /// </summary>
        private const string rKeyName = @"SOFTWARE\ShutDownEx";
        public WinRegistry()
        {
        }
        public void SetRegistry(
            string rGetValueName,
            string Value
            )
        {
            try
            {
                // CreateSubKey opens the key writable if it exists and creates it otherwise, so a
                // first write works on a clean machine.
                RegistryKey rKey = Registry.LocalMachine.CreateSubKey(rKeyName);

                rKey.SetValue(
                    rGetValueName,
                    Value,
                    RegistryValueKind.String);
                rKey.Close();
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("レジストリ" + rKeyName + "がありません！");
            }
        }
        public void SetRegistryEx(
            string rGetValueName,
            string[] Values
            )
        {
            try
            {
                RegistryKey rKey = Registry.LocalMachine.CreateSubKey(rKeyName);

                // Stored as REG_MULTI_SZ; GetRegistryEx reads it back as a string array.
                rKey.SetValue(
                    rGetValueName,
                    Values,
                    RegistryValueKind.MultiString);
                rKey.Close();
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("レジストリ" + rKeyName + "がありません！");
            }
        }
        public string GetRegistry(string rGetValueName)
        {
            string RKeyvalue = null;
            try
            {
                // Using CreateSubKey here means even a read creates the key when it is absent. An
                // absent value gives null from GetValue, and the cast then yields null.
                RegistryKey rKey =
                  Microsoft.Win32.Registry.LocalMachine.CreateSubKey(rKeyName);
                RKeyvalue = (string)rKey.GetValue(rGetValueName);
                rKey.Close();
                return RKeyvalue;
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("レジストリ" + rKeyName + "の" + rGetValueName + "がありません！");
                return null;
            }
        }

        public string[] GetRegistryEx(string rGetValueName)
        {
            string[] RKeyvalue = null;
            try
            {
                bool rCheck = false;
                // Normalizes the value's type first; false comes back only when the key itself
                // could not be opened.
                rCheck = CheckRegistry(rGetValueName);
                if (!rCheck)
                {
                    return null;
                }

                // Opened read-only. An absent value returns null, so the caller gets a null array
                // rather than an empty one.
                RegistryKey rKey =
                  Microsoft.Win32.Registry.LocalMachine.OpenSubKey(rKeyName);
                RKeyvalue = (string[])rKey.GetValue(rGetValueName);
                rKey.Close();
                return RKeyvalue;
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("レジストリ" + rKeyName + "の" + rGetValueName + "がありません！");
                return null;
            }
        }

        public bool CheckRegistry(string rGetValueName)
        {
            try
            {
                // OpenSubKey returns null when the key is absent, so the GetValue call below
                // throws the NullReferenceException handled at the end.
                RegistryKey rKey =
                  Microsoft.Win32.Registry.LocalMachine.OpenSubKey(rKeyName, true);
                // The default 2 is an int, so obj is never null, and only a value stored as a
                // plain string passes the type check. For example, a stored string "abc" is
                // deleted and replaced by an empty multi-string, losing "abc". An absent value
                // returns true without creating anything.
                object obj = rKey.GetValue(rGetValueName, 2);
                rKey.Close();
                Type type = obj.GetType();
                if (type.ToString() == "System.String")
                {
                    RegistryKey rKey2 =
                      Microsoft.Win32.Registry.LocalMachine.OpenSubKey(rKeyName, true);
                    // throwOnMissingValue false makes the delete a no-op if the value is already
                    // gone.
                    rKey2.DeleteValue(rGetValueName, false);
                    rKey2.Close();
                    //複数行文字列の値として設定し直す。
                    string[] rString = new string[0];
                    RegistryKey regSubKey = Registry.LocalMachine.CreateSubKey(rKeyName);

                    regSubKey.SetValue(rGetValueName, rString, RegistryValueKind.MultiString);
                    regSubKey.Close();
                    return true;
                }

                return true;
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("レジストリ" + rKeyName + "の" + rGetValueName + "がありません！");
                return false;
            }
        }


        public bool DeleteRegistry(string rGetValueName)
        {
            try
            {
                RegistryKey rKey =
                  Microsoft.Win32.Registry.LocalMachine.OpenSubKey(rKeyName, true);
                // Without the flag, DeleteValue throws ArgumentException when the value is absent;
                // that case and a missing key are both reported and return false.
                rKey.DeleteValue(rGetValueName);
                rKey.Close();
                return true;
            }
            catch (Exception e) when (e is NullReferenceException || e is ArgumentException)
            {
                MessageBox.Show("レジストリ" + rKeyName + "の" + rGetValueName + "がありません！");
                return false;
            }
        }

    }
}
