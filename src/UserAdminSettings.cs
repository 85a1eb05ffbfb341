/*
 * Reads the rights file path from the local-machine registry and returns an empty string on any
 * failure.
 */
using Microsoft.Win32;
using System;
using System.Security;

namespace UserAdministrator2
{
    class UserAdminSettings
    {

        private static RegistryKey GetRegistryKey(bool writeable)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\AlraLio\\UserAdministration", writeable);
            return key;
        }

        static public String RightFile
        {
            get
            {
                try
                {
                    using (RegistryKey regkey = GetRegistryKey(false))
                    {
                        // A missing key leaves regkey null, and a missing value makes GetValue
                        // return null. Either way the call throws, and the catch turns that into
                        // an empty string.
                        string result = regkey.GetValue("RightsFile").ToString();
                        return result;
                    }
                }
                catch (Exception)
                {
                }

                return "";
            }
        }
    }
}
