using Microsoft.Win32;
using System;
using System.Linq;

namespace TwinCAT.Scope2.Communications
{
   /// <summary>
   /// Tools for the scope
   /// </summary>
   public static class ScopeUtillities
   {
      /// <summary>
      /// Reads the version of the Installer from its registry entry
      /// </summary>
      public static string ReadInstallerVersion()
      {
         string result = "unknown";
         try
         {
            // A missing key at any level makes OpenSubKey return null, and the next call throws.
            // The catch turns any such failure into the default "unknown".
            RegistryKey mainKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Privalix").OpenSubKey("TwinCAT Scope2");
            // The second argument covers a key that exists but has no ProductVersion value. The
            // cast expects that value to be stored as a string.
            result = (string)mainKey.GetValue("ProductVersion", "unknown");
         }
         catch (Exception) { }

         return result;
      }
   }
}
