using Microsoft.Win32;

namespace IxreTra
{
    /// <summary>
    /// Reads the program's settings from the current user's registry.
    /// </summary>
    public class ClassRegistry
    {
        private const string chiave = @"Software\SessionAnalyser";

        /// <summary>
        /// Returns the int stored under the value name, or 0 when the key or the value is absent.
        /// </summary>
        public int Read(string nomeValore)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(chiave))
            {
                if (key == null) return 0;
                object valore = key.GetValue(nomeValore);
                return valore is int ? (int)valore : 0;
            }
        }
    }
}
