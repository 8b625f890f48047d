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
            // With no arguments the tool exits without changing anything.
            if (args.Length == 0) { return; }
            try
            {
                var version = args[0];
                // All changes are skipped unless the process already runs as Administrator.
                if (IsAdministrator())
                {
                    // "0" restores automatic addressing whatever the DHCP service state is. Any
                    // other value is applied only while that service is not running.
                    if (version == "0")
                    {
                        // Both the WMI/registry path and the netsh path are run for the same
                        // value. The netsh call targets the adapter by the fixed name "VPN - VPN
                        // Client".
                        SetStaticIPAddress("0");
                        SetStaticIPAddress_cmd("0");
                    }
                    else if (IsDisabledDHCP())
                    { 
                        if (!IsIPAddress(version))
                        {
                            // Any argument that does not parse as an IP address, including
                            // non-numeric text, is replaced with a random 192.168.x.y address.
                            version = GenerateIPAddress(new Random().Next(2000, 90000));
                        }
                        SetStaticIPAddress(version);
                        SetStaticIPAddress_cmd(version);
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
                IPAddress wIPA;//通过对于点分IP地址的正确性判断，可解决大多数常识性输入错误。
                bool wbl = IPAddress.TryParse(ip, out wIPA);
                return wbl;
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
                var serviceController = new ServiceController("Dhcp");
                Console.WriteLine("DHCP Status: " + serviceController.Status);
                // Any state other than Running, such as Stopped or Paused, counts as disabled. If
                // the service cannot be queried, this returns false.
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
            // Worked example: memberID 2000 gives temp 2000/250+4 = 12 and ipAdd2 2000%250+4 = 4,
            // so 192.168.12.4. With Main's range of 2000 to 89999, ipAdd2 always falls in 4..253.
            long temp = memberID / 250 + 4;
            long ipAdd2 = memberID % 250 + 4;
            // temp above 254 is folded again so the third octet stays valid. For example, 89999
            // gives 363, which folds to 363/250+4 = 5, producing 192.168.5.253.
            while (temp > 254)
            {
                temp = temp / 250 + 4;
            }

            ipAddress = ipAddress + temp.ToString() + "." + ipAdd2.ToString();
            return ipAddress;
        }


        /// <summary>
        /// 设置静态IP地址
        /// </summary>
        /// <param name="ipAddress"></param>
        static void SetStaticIPAddress(string ipAddress)
        {
            // A /16 mask matches the 192.168.x.y addresses that GenerateIPAddress produces.
            string Mask = "255.255.0.0"; // 子网掩码
            string nicDesc = "VPN Client Adapter";
            try
            {
                foreach (var t in 
                    (from t in NetworkInterface.GetAllNetworkInterfaces() 
                    where t.Description.StartsWith(nicDesc) && !t.Name.StartsWith("VPN2") 
                    select t).ToList())
                {
                    nicDesc = t.Description;
                    using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    foreach (ManagementObject mo in moc)
                    {
                        // The WMI configuration is matched to the adapter by its exact
                        // description, which was copied from the network interface just above.
                        if (mo["Description"].Equals(nicDesc))
                        {
                            foreach (var t1 in 
                                (from t1 in t.GetIPProperties().UnicastAddresses 
                                where t1.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork 
                                select t1).ToList())
                            {
                                try
                                {
                                    string str00 = t1.Address.ToString();
                                    // Only IPv4 addresses starting with "1" that differ from the
                                    // target are removed through netsh. This clears earlier
                                    // addresses such as 192.168.x.y before the new one is applied,
                                    // and leaves the target address in place.
                                    if (str00.StartsWith("1") && str00 != ipAddress)
                                    {
                                        var args2 = "interface ip delete address name=\"" + t.Name + "\" " + str00;
                                        ExecutiveAdmin("netsh", args2, 2000);
                                    }
                                }
                                catch { }
                            }
                            try
                            {
                                string p = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\" + t.Id;
                                // The "0" argument from Main takes this branch. The registry is
                                // switched to DHCP with empty address and mask lists before WMI
                                // EnableDHCP is invoked, and the pause separates the two steps.
                                if (ipAddress.StartsWith("0"))
                                {
                                    RegistryHelper.SaveValue(p, "EnableDHCP", 1);
                                    RegistryHelper.SaveValue(p, "IPAddress", new string[] { });
                                    RegistryHelper.SaveValue(p, "SubnetMask", new string[] { });
                                    Thread.Sleep(200);
                                    mo.InvokeMethod("EnableDHCP", new object[] { });
                                }
                                else
                                {
                                    Thread.Sleep(200);
                                    ManagementBaseObject staticIP = mo.GetMethodParameters("EnableStatic");
                                    staticIP["IPAddress"] = new string[] { ipAddress };
                                    staticIP["SubnetMask"] = new string[] { Mask };
                                    mo.InvokeMethod("EnableStatic", staticIP, null);
                                    Console.WriteLine("Set IP: " + staticIP);
                                }
                            }
                            catch (Exception ex)
                            {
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
                // Any value starting with "0" selects DHCP here, the same test SetStaticIPAddress
                // uses.
                if (ipAddress.StartsWith("0"))
                {
                    var args3 = "interface ip set address name=\"VPN - VPN Client\" dhcp";
                    ExecutiveAdmin("netsh", args3, 3000);
                }
                else
                {
                    var args3 = "interface ip set address name=\"VPN - VPN Client\" static " + ipAddress + " 255.255.0.0";
                    ExecutiveAdmin("netsh", args3, 3000);
                    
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
        static bool ExecutiveAdmin(string fileName, string arguments = null, int timeout = 0)
        {
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            // The "runas" verb is added only when the process is not elevated. From Main this is
            // never the case, because Main first checks for Administrator.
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
                // With a positive timeout, this returns false if the process is still running when
                // the wait ends. With no timeout it returns true without waiting.
                using (Process p = Process.Start(processStartInfo))
                if (timeout > 0)
                {
                    return p.WaitForExit(timeout);
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // If the process fails to start, this returns false instead of throwing.
                return false;
            }
        }
    }
}
