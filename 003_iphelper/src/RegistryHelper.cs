using Microsoft.Win32;

namespace iphelper
{
    /// <summary>
    /// 注册表帮助类
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// 保存int值到指定路径
        /// </summary>
        /// <param name="path">路径，如SOFTWARE\name</param>
        /// <param name="valueName">名称</param>
        /// <param name="value">值</param>
        public static void SaveValue(string path, string valueName, int value)
        {
            // CreateSubKey opens the key under HKEY_LOCAL_MACHINE, or creates it if missing.
            // Writing here requires administrator rights.
            RegistryKey r = Registry.LocalMachine.CreateSubKey(path);
            // The value is stored as a DWORD, which the Tcpip interface settings such as
            // EnableDHCP use.
            r.SetValue(valueName, value, RegistryValueKind.DWord);
            r.Close();
        }
        /// <summary>
        /// 保存字符串数组到指定路径
        /// </summary>
        /// <param name="path">路径，如SOFTWARE\name</param>
        /// <param name="valueName">名称</param>
        /// <param name="value">值</param>
        public static void SaveValue(string path, string valueName, string[] value)
        {
            RegistryKey r = Registry.LocalMachine.CreateSubKey(path);
            // The value is stored as REG_MULTI_SZ. An empty array writes an empty list and does
            // not delete the value.
            r.SetValue(valueName, value, RegistryValueKind.MultiString);
            r.Close();
        }
        /// <summary>
        /// 保存字符串到指定路径
        /// </summary>
        /// <param name="path">路径，如SOFTWARE\name</param>
        /// <param name="valueName">名称</param>
        /// <param name="value">值</param>
        public static void SaveValue(string path, string valueName, string value)
        {
            RegistryKey r = Registry.LocalMachine.CreateSubKey(path);
            r.SetValue(valueName, value);
            r.Close();
        }
        /// <summary>
        /// 获取字符串值
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="valueName">名称</param>
        /// <returns></returns>
        public static string GetString(string path, string valueName)
        {
            // This returns null when either the key or the value is missing.
            using (RegistryKey r = Registry.LocalMachine.OpenSubKey(path))
            return r?.GetValue(valueName)?.ToString();
        }
        /// <summary>
        /// 移除指定路径下的值
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="valueName">名称</param>
        /// <returns></returns>
        public static void RemoveValue(string path, string valueName)
        {
            // The key is opened writable. If the key does not exist, OpenSubKey returns null and
            // the next line throws.
            RegistryKey r = Registry.LocalMachine.OpenSubKey(path, true);
            // DeleteValue throws if the named value does not exist.
            r.DeleteValue(valueName);
            r.Close();
        }
    }
}
