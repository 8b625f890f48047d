/*
 * Tests the iphelper program in three ways. Its command-line behaviour is checked by running the
 * assembly under mono with a stubs directory first on PATH and capturing stdout. Its non-public
 * static helpers are called through reflection. RegistryHelper is checked by writing, reading and
 * removing values under a test key with a GUID suffix.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using iphelper;
using Xunit;

namespace BackEnd.Tests
{
    public class IphelperTests
    {
        /// <summary>
        /// Program is looked up by name in the assembly that holds RegistryHelper, and both Run and
        /// Call use this type.
        /// </summary>
        static readonly Type ProgramType = typeof(RegistryHelper).Assembly.GetType("iphelper.Program");

        /// <summary>
        /// Walks up from the test's base directory to the first folder that contains BackEnd.sln.
        /// </summary>
        public static string Root()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "BackEnd.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        static string Run(params string[] args)
        {
            // The arguments are joined with single spaces and no quoting, so an argument that
            // contains a space would arrive as several arguments.
            var info = new ProcessStartInfo("mono", "\"" + ProgramType.Assembly.Location + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // Putting stubs first on PATH means commands the program launches are looked up there
            // first; the colon separator is the Unix form.
            info.EnvironmentVariables["PATH"] = Path.Combine(Root(), "stubs") + ":" + Environment.GetEnvironmentVariable("PATH");
            using (var p = Process.Start(info))
            {
                // Output is read to the end before WaitForExit, so the child cannot block on a
                // full pipe while the test waits for it to exit.
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        static object Call(string name, object arg)
        {
            // Finds a non-public static method by name and invokes it with one argument, which is
            // boxed and must match the parameter's type, as the long member IDs do.
            return ProgramType.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { arg });
        }

        [Fact]
        public void ZeroAsksNetshForDhcpOnTheVpnAdapter()
        {
            // Argument 0 should print the netsh command that switches the named adapter to DHCP;
            // Trim removes the trailing newline.
            Assert.Equal("netsh interface ip set address name=VPN - VPN Client dhcp", Run("0").Trim());
        }

        [Fact]
        public void NoArgumentAsksForNothing()
        {
            Assert.Equal("", Run());
        }

        [Theory]
        [InlineData(2000L, "192.168.12.4")]
        [InlineData(89999L, "192.168.5.253")]
        public void GeneratedAddressFollowsMemberId(long memberId, string address)
        {
            // Each case pins the exact address produced for a given member ID.
            Assert.Equal(address, Call("GenerateIPAddress", memberId));
        }

        [Theory]
        [InlineData("192.168.1.2", true)]
        [InlineData("abc", false)]
        [InlineData("", false)]
        public void IsIPAddressParses(string text, bool expected)
        {
            Assert.Equal(expected, Call("IsIPAddress", text));
        }

        [Fact]
        public void RegistryHelperSavesReadsAndRemoves()
        {
            var path = @"SOFTWARE\BackEndTests\" + Guid.NewGuid().ToString("N");
            RegistryHelper.SaveValue(path, "EnableDHCP", 1);
            RegistryHelper.SaveValue(path, "IPAddress", new string[] { });
            RegistryHelper.SaveValue(path, "Name", "vpn");
            // Values are read back as strings: the integer as its decimal text and the string
            // array as its type name.
            Assert.Equal("1", RegistryHelper.GetString(path, "EnableDHCP"));
            Assert.Equal("System.String[]", RegistryHelper.GetString(path, "IPAddress"));
            Assert.Equal("vpn", RegistryHelper.GetString(path, "Name"));
            RegistryHelper.RemoveValue(path, "Name");
            Assert.Null(RegistryHelper.GetString(path, "Name"));
            // A missing value and a missing key both read as null, while removing a missing value
            // throws ArgumentException and removing from a missing key throws
            // NullReferenceException.
            Assert.Null(RegistryHelper.GetString(path + "x", "Name"));
            Assert.Throws<ArgumentException>(() => RegistryHelper.RemoveValue(path, "Name"));
            Assert.Throws<NullReferenceException>(() => RegistryHelper.RemoveValue(path + "x", "Name"));
        }
    }
}
