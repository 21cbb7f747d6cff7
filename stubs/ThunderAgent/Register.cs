// Registers the download agent stand-in in Mono's registry where Helper_Thunder.Installed() looks:
// a CLSID under HKCU\...\Ext\Settings whose HKCR\CLSID entry names the agent and whose
// InprocServer32 file (this assembly) exists. Run: mono ThunderAgent.exe
using System;
using Microsoft.Win32;

namespace THUNDERAGENTLib
{
    static class Register
    {
        const string CLSID = "{0A5CF5C3-5E7A-4C36-9E3F-2C2E5B1A9D01}";

        static void Main()
        {
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Ext\Settings\" + CLSID).Close();
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + CLSID))
            {
                key.SetValue(string.Empty, "迅雷下载支持");
                using (RegistryKey server = key.CreateSubKey("InprocServer32"))
                    server.SetValue(string.Empty, typeof(AgentClass).Assembly.Location);
            }
            Console.WriteLine("registered " + CLSID + " -> " + typeof(AgentClass).Assembly.Location);
        }
    }
}
