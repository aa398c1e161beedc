/*
 * Wraps a per-user registry key built from a name and version, so ("App", 1, 0) gives
 * Software\App\1.0 under HKEY_CURRENT_USER. RestoreProfile must run before any get, write or store
 * call, because the key stays null until then.
 */
using Microsoft.Win32;

namespace QuaviNor.Data
{
    public class Profile
    {
        string keyName;
        RegistryKey key;

        public Profile(string name, int major, int minor)
        {
            keyName = string.Format(@"Software\{0}\{1}.{2}", name, major, minor);
        }

        public void RestoreProfile()
        {
            // Opens the key if it exists, or creates it, with write access.
            key = Registry.CurrentUser.CreateSubKey(keyName);
        }

        public string GetProfileString(string name, string defaultValue = null)
        {
            // Returns defaultValue when the name is absent.
            return (string)key.GetValue(name, defaultValue);
        }

        public void WriteProfileString(string name, string value)
        {
            key.SetValue(name, value);
        }

        public void StoreProfile()
        {
            key.Flush();
        }
    }
}
