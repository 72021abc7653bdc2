/*
 * Holds app-wide values: culture objects, registry paths and KVM/VNC name strings, plus helpers
 * that locate installed files. GetValueFromRegistry reads a string from the 64-bit view of HKLM.
 * ReadKVMDefaultPath and GetPuttyPath each join a registry install path with a fixed subpath and
 * keep the result only if that file exists. KVMSSHKeyPath is shared static state that
 * ReadKVMDefaultPath fills only while it is null or empty, so a value set earlier is kept.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.IO;


using Microsoft.Win32;

namespace DashUI
{
    class Globals
    {
        /// <summary>
        /// Globals class
        /// This class acts as a container for all structures and constants used within this app
        /// </summary>
        public static CultureInfo m_EnglishCulture = new CultureInfo("en-us");
        /// <summary>
        /// Starts as the same instance as m_EnglishCulture; assigning a new culture here leaves
        /// m_EnglishCulture unchanged.
        /// </summary>
        public static CultureInfo m_CurrentCulture = m_EnglishCulture;

        #region "Dash INI"
        // dash capable
        public static bool DashCapableCheck = true;

        #endregion

        public const string AMA_REG_PATH = @"SOFTWARE\Wow6432Node\LANLETRA\Manageability API";
        public const string AMPS_INSTALLATION_REGISTRY_KEY = @"SOFTWARE\Wow6432Node\LANLETRA\DASH SCCM PLUGIN";
        public const string AMA_REG_INSTALLATION_KEY = "InstallationPath";
        public static string KVMSSHKeyPath { get; set; }
        public const string PUTTY_EXE_NAME = "putty.exe";
        //"VNC"
        public static string KVM_VNC_BDA = "VNC-RFB-BDA";
        public static string KVM_VNC_DWB = "VNC-RFB-DWB";
        public static string KVM_VNC_AMF = "VNC-RFB-AMF";
        public static string KVM_VNC_RFB = "VNC-RFB";

        //Vafying KVM Capabilities
        public static string KVM_CAP_BIOS = "BootToBios";
        public static string KVM_CAP_OSKVM = "OnDemandKVM";
        public static string KVM_CAP_WINRE = "WinREKVM";

        /// <summary>
        /// Returns an empty string when either argument is blank after trimming, when the subkey
        /// can't be opened, or when the value is absent (Convert.ToString of null gives an empty
        /// string). A null argument throws at Trim.
        /// </summary>
        public static string GetValueFromRegistry(string RegistryPath, string KeyName)
        {
            RegistryPath = RegistryPath.Trim();
            KeyName = KeyName.Trim();
            string Value = string.Empty;
            if (String.IsNullOrEmpty(RegistryPath) || String.IsNullOrEmpty(KeyName))
            {
                return Value;
            }
            // Registry64 reads the 64-bit view directly, which is why the path constants spell out
            // the Wow6432Node segment themselves.
            RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            hklm = hklm.OpenSubKey(RegistryPath);
            if (hklm != null)
            {
                Value = Convert.ToString(hklm.GetValue(KeyName));
                hklm.Close();
            }

            return Value;
        }
        public static void ReadKVMDefaultPath()
        {
            if (string.IsNullOrEmpty(KVMSSHKeyPath))
            {
                // If the registry lookup returns an empty string, Path.Combine yields the relative
                // path certs\KVMSSHKey, which File.Exists resolves against the working directory.
                string sshFile = Path.Combine(Globals.GetValueFromRegistry(AMPS_INSTALLATION_REGISTRY_KEY, AMA_REG_INSTALLATION_KEY), "certs", @"KVMSSHKey");
                if (File.Exists(sshFile))
                {
                    KVMSSHKeyPath = sshFile;
                }
            }
        }
        public static string GetPuttyPath()
        {
            // Example: an install path of C:\X gives C:\X\bin\putty.exe. If that file is absent
            // the method returns an empty string, so callers test for empty rather than null.
            string puttyPath = Path.Combine(Globals.GetValueFromRegistry(AMA_REG_PATH, AMA_REG_INSTALLATION_KEY), "bin", PUTTY_EXE_NAME);
            if (!File.Exists(puttyPath))
            {
                puttyPath = string.Empty;
            }
            return puttyPath;
        }
    }
}
