/*
 * Reconfigures the IPv4 address of network adapters whose description starts with "VPN Client
 * Adapter", based on one command-line argument. Main acts only when the process runs with
 * administrator rights. An argument of "0" switches the adapters back to DHCP. Any other argument
 * is applied as a static address only when the Dhcp service is not running, and an unparsable
 * value is replaced by a generated one. Each change goes through both WMI plus netsh in
 * SetStaticIPAddress and a second netsh command in SetStaticIPAddress_cmd, with registry writes
 * going to HKEY_LOCAL_MACHINE through RegistryHelper.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace iphelper
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no argument the program exits silently.
            if (args.Length == 0) { return; }
            // Every exception in the flow is swallowed, so the process exits without reporting
            // failure.
            try
            {
                var ipAddress = args[0];
                if (IsAdministrator())
                {
                    // Only the exact string "0" reaches the DHCP path here, while both setters
                    // themselves test StartsWith("0").
                    if (ipAddress == "0")
                    {
                        SetStaticIPAddress("0");
                        SetStaticIPAddress_cmd("0");
                    }
                    else if (IsDisabledDHCP())
                    { 
                        // The static path runs only when IsDisabledDHCP is true; if the service is
                        // running or its status cannot be read, nothing changes.
                        if (!IsIPAddress(ipAddress))
                        {
                            // Next's upper bound is exclusive, so the seed is 2000 to 89999. For
                            // example, 50000 gives 192.168.204.4.
                            ipAddress = GenerateIPAddress(new Random().Next(2000, 90000));
                        }
                        // Both setters run in sequence with the same address, and a failure in the
                        // first does not stop the second.
                        SetStaticIPAddress(ipAddress);
                        SetStaticIPAddress_cmd(ipAddress);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 检查IP地址是否合法
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        static bool IsIPAddress(string ip)
        {
            try
            {
                IPAddress address;//通过对于点分IP地址的正确性判断，可解决大多数常识性输入错误。
                // TryParse also accepts IPv6 text, so any parsable address family counts as valid
                // and is passed on unchanged.
                return IPAddress.TryParse(ip, out address);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 检查 DHCP 服务状态
        /// </summary>
        /// <returns></returns>
        public static bool IsDisabledDHCP()
        {
            try
            {
                // If the service cannot be found, reading Status throws and the method returns
                // false, which Main treats as DHCP being enabled.
                var serviceController = new ServiceController("Dhcp");
                Console.WriteLine("DHCP Status: " + serviceController.Status);
                return serviceController.Status != ServiceControllerStatus.Running;
            }
            catch { }
            return false;
        }


        /// <summary>
        /// 管理员权限
        /// </summary>
        /// <returns></returns>
        public static bool IsAdministrator()
        {
            try
            {
                WindowsIdentity current = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(current);
                // Under UAC, an administrator account running without elevation is not in this
                // role, so the result is false.
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch { }
            return false;
        }


        /// <summary>
        /// 根据 client_id 生成不冲突的ip地址
        /// </summary>
        /// <param name="memberID"></param>
        /// <returns></returns>
        static string GenerateIPAddress(long memberID)
        {
            string ipAddress = "192.168.";
            // Worked example: memberID 2000 gives thirdOctet 2000/250+4 = 12 and fourthOctet
            // 2000%250+4 = 4, so 192.168.12.4. With Main's range of 2000 to 89999, fourthOctet always
            // falls in 4..253.
            long thirdOctet = memberID / 250 + 4;
            long fourthOctet = memberID % 250 + 4;
            // thirdOctet above 254 is folded again so it stays valid. For example, 89999
            // gives 363, which folds to 363/250+4 = 5, producing 192.168.5.253.
            while (thirdOctet > 254)
            {
                thirdOctet = thirdOctet / 250 + 4;
            }

            ipAddress = ipAddress + thirdOctet.ToString() + "." + fourthOctet.ToString();
            return ipAddress;
        }


        /// <summary>
        /// 设置静态IP地址
        /// </summary>
        /// <param name="ipAddress"></param>
        static void SetStaticIPAddress(string ipAddress)
        {
            // A /16 mask fits the 192.168.x.y addresses produced by GenerateIPAddress and matches
            // the mask in the netsh command.
            string Mask = "255.255.0.0"; // 子网掩码
            string nicDesc = "VPN Client Adapter";
            try
            {
                // The filter also skips adapters whose connection name starts with "VPN2". ToList
                // evaluates it once, before the loop body runs.
                foreach (var adapter in 
                    (from adapter in NetworkInterface.GetAllNetworkInterfaces() 
                    where adapter.Description.StartsWith(nicDesc) && !adapter.Name.StartsWith("VPN2") 
                    select adapter).ToList())
                {
                    // Because the filter has already run, overwriting nicDesc here does not change
                    // which adapters are selected. It only makes the WMI match below exact.
                    nicDesc = adapter.Description;
                    using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    foreach (ManagementObject mo in moc)
                    {
                        // All WMI configuration instances are enumerated for each selected adapter
                        // and matched by full description.
                        if (mo["Description"].Equals(nicDesc))
                        {
                            foreach (var unicastAddress in 
                                (from unicastAddress in adapter.GetIPProperties().UnicastAddresses 
                                where unicastAddress.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork 
                                select unicastAddress).ToList())
                            {
                                try
                                {
                                    string address = unicastAddress.Address.ToString();
                                    // Before the new address is set, every other IPv4 address on
                                    // the adapter that begins with "1" is deleted, while the
                                    // target address itself is kept. Each netsh call waits up to 2
                                    // seconds.
                                    if (address.StartsWith("1") && address != ipAddress)
                                    {
                                        var arguments = "interface ip delete address name=\"" + adapter.Name + "\" " + address;
                                        ExecuteAsAdmin("netsh", arguments, 2000);
                                    }
                                }
                                catch { }
                            }
                            try
                            {
                                // adapter.Id is the interface identifier used as the key name
                                // under the Tcpip interfaces registry path.
                                string keyPath = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\" + adapter.Id;
                                if (ipAddress.StartsWith("0"))
                                {
                                    // For DHCP, the registry is set first: EnableDHCP is turned on
                                    // and the static address and mask lists are emptied. After a
                                    // short pause, WMI's EnableDHCP is invoked.
                                    RegistryHelper.SaveValue(keyPath, "EnableDHCP", 1);
                                    RegistryHelper.SaveValue(keyPath, "IPAddress", new string[] { });
                                    RegistryHelper.SaveValue(keyPath, "SubnetMask", new string[] { });
                                    Thread.Sleep(200);
                                    mo.InvokeMethod("EnableDHCP", new object[] { });
                                }
                                else
                                {
                                    Thread.Sleep(200);
                                    // EnableStatic takes parallel arrays, pairing addresses with
                                    // masks by index, so one address gets one mask here.
                                    ManagementBaseObject staticIP = mo.GetMethodParameters("EnableStatic");
                                    staticIP["IPAddress"] = new string[] { ipAddress };
                                    staticIP["SubnetMask"] = new string[] { Mask };
                                    mo.InvokeMethod("EnableStatic", staticIP, null);
                                    Console.WriteLine("Set IP: " + staticIP);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An error for one configuration is printed, and the loop moves on
                                // to the remaining instances and adapters.
                                Console.WriteLine(ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 设置静态IP地址
        /// </summary>
        /// <param name="ipAddress"></param> 
        static void SetStaticIPAddress_cmd(string ipAddress)
        {
            try
            {
                if (ipAddress.StartsWith("0"))
                {
                    // The connection name is fixed, so this command does not depend on the
                    // adapters found by SetStaticIPAddress. netsh is given up to 3 seconds.
                    var arguments = "interface ip set address name=\"VPN - VPN Client\" dhcp";
                    ExecuteAsAdmin("netsh", arguments, 3000);
                }
                else
                {
                    var arguments = "interface ip set address name=\"VPN - VPN Client\" static " + ipAddress + " 255.255.0.0";
                    ExecuteAsAdmin("netsh", arguments, 3000);
                    
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }


        }

        /// <summary>
        /// 以管理员权限运动可执行程序
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="arguments"></param>
        static bool ExecuteAsAdmin(string fileName, string arguments = null, int timeout = 0)
        {
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            // The runas verb is used only without elevation. Since Main calls the setters only as
            // administrator, it normally stays unset.
            if (!IsAdministrator())
            {
                processStartInfo.Verb = @"runas"; // 管理员权限运行 
            }

            processStartInfo.FileName = fileName;
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            if (!string.IsNullOrEmpty(arguments))
            {
                processStartInfo.Arguments = arguments;
            }

            try
            {
                using (Process p = Process.Start(processStartInfo))
                if (timeout > 0)
                {
                    // WaitForExit returns false on timeout without stopping the process, and the
                    // callers ignore the result.
                    return p.WaitForExit(timeout);
                }
                else
                {
                    // A timeout of 0 or less starts the process and returns at once without
                    // waiting.
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any failure to start the process is reported only as false.
                return false;
            }
        }
    }
}
