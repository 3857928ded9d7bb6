/*
 * Wraps one registry key, opened or created under the chosen root hive when the object is built,
 * and offers string writes, value reads and value deletes on it. Each method returns false instead
 * of acting when no key is held, which happens after Dispose or when the constructor gets an
 * unmatched enum value.
 */
namespace registry
{
    using System;
    using Microsoft.Win32;

    public class EvnodexRegistry : IDisposable
    {
        #region Fields (1)

        private RegistryKey RegKey;

        #endregion Fields

        #region Constructors (1)

        public EvnodexRegistry(RegBaseKey rbk, string yourRegKey)
        {
            // CreateSubKey opens the subkey for writing and creates any missing part of the path;
            // the default case leaves RegKey null.
            switch (rbk)
            {
                case RegBaseKey.ClassesRoot:
                    RegKey = Registry.ClassesRoot.CreateSubKey(yourRegKey);
                    break;
                case RegBaseKey.CurrentConfig:
                    RegKey = Registry.CurrentConfig.CreateSubKey(yourRegKey);
                    break;
                case RegBaseKey.CurrentUser:
                    RegKey = Registry.CurrentUser.CreateSubKey(yourRegKey);
                    break;
                case RegBaseKey.DynData:
                    RegKey = Registry.DynData.CreateSubKey(yourRegKey);
                    break;
                case RegBaseKey.LocalMachine:
                    RegKey = Registry.LocalMachine.CreateSubKey(yourRegKey);
                    break;
                case RegBaseKey.PerformanceData:
                    RegKey = Registry.PerformanceData.CreateSubKey(yourRegKey);
                    break;
                case RegBaseKey.Users:
                    RegKey = Registry.Users.CreateSubKey(yourRegKey);
                    break;
                default:
                    break;
            }
        }

        #endregion Constructors

        #region Properties (1)

        public RegistryKey RegistryKey
        {
            get { return RegKey; }
        }

        #endregion Properties

        #region Methods (4)

        // Public Methods (4) 

        public bool Del(string valueName)
        {
            if (RegKey != null)
            {
                // Passing false means a missing value raises no error, so true only says the key
                // was open, not that a value was removed.
                RegKey.DeleteValue(valueName, false);
                return true;
            }
            else
                return false;
        }

        public void Dispose()
        {
            if (RegKey != null)
            {
                RegKey.Close();
                // Clearing the field makes repeated Dispose calls harmless and turns later calls
                // into no-ops that return false.
                RegKey = null;
            }
        }

        public bool Get(string valueName, out object value)
        {
            // When false is returned, value is a placeholder object and not a stored value, so
            // callers must check the result first.
            value = new object();
            if (RegKey != null)
            {
                object ValueObj = RegKey.GetValue(valueName, null);
                if (ValueObj != null)
                {
                    value = ValueObj;
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        public bool Put(string valueName, string value)
        {
            if (RegKey != null)
            {
                // Null is written as an empty string, and every value is stored as a registry
                // string.
                RegKey.SetValue(valueName, value == null ? "" : value);
                return true;
            }
            else
                return false;
        }

        #endregion Methods
    }
}
