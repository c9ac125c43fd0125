/*
 * Gathers machine-level actions for the workstation as independent static helpers: power control,
 * a keep-awake call, WMI and network-adapter queries, process checks, and switching Windows Update
 * on or off. Shutdown, reboot and logoff all go through one private routine that enables the
 * shutdown privilege on the process token before asking Windows to end the session. The two update
 * switches write a batch script beside the executable only when it is missing, then run it and
 * block until it ends, so an existing script is reused unchanged. The conflict check likewise
 * seeds a text list beside the executable on first use and afterwards reads whatever that file
 * holds.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Text;


namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Computer
{
    /// <summary>
    /// Has no fields besides constants, so methods can be called in any order; the only shared
    /// state is the files kept in the application base directory.
    /// </summary>
    public static class CComputer
    {
        #region 停止进入睡眠
        /// <summary>
        /// Win32 execution-state bits for SetThreadExecutionState that may be ORed, e.g.
        /// ES_CONTINUOUS | ES_SYSTEM_REQUIRED keeps the system from sleeping until the call is
        /// repeated with ES_CONTINUOUS alone.
        /// </summary>
        [Flags]
        public enum EXECUTION_STATE : uint
        {
            ES_AWAYMODE_REQUIRED = 0x00000040,
            /// <summary>
            /// Without this bit a request only resets the idle timer once; with it the requested
            /// state stays in force until it is changed again.
            /// </summary>
            ES_CONTINUOUS = 0x80000000,
            ES_DISPLAY_REQUIRED = 0x00000002,
            ES_SYSTEM_REQUIRED = 0x00000001,
        }

        /// <summary>
        /// Returns the previous state, or zero on failure; the setting belongs to the calling
        /// thread, so it should be made from a thread that lives as long as the machine must stay
        /// awake.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint SetThreadExecutionState(EXECUTION_STATE esFlags);
        #endregion

        #region 关机、注销、重启

        /// <summary>
        /// Attribute placed in the privilege entry so that AdjustTokenPrivileges turns the
        /// privilege on rather than off.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
        /// <summary>
        /// Token access rights; DoExitWin ORs this with TOKEN_ADJUST_PRIVILEGES because the token
        /// must be both queried and changed.
        /// </summary>
        internal const int TOKEN_QUERY = 0x00000008;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        /// <summary>
        /// Privilege that must be enabled on the token before ExitWindowsEx will shut down or
        /// reboot the machine.
        /// </summary>
        internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";

        /// <summary>
        /// Starts ending the session in the given mode and returns as soon as the request is under
        /// way, so the caller keeps running for a short time.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ExitWindowsEx(ExitWindows uFlags, ShutdownReason dwReason);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Fills phtok with a handle to the token of process h, opened with the access mask in acc.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        /// <summary>
        /// Resolves a privilege name to its locally unique identifier; a null host means the local
        /// system.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

        /// <summary>
        /// With disall false, applies the privilege in newst; prev and relen are zero because the
        /// previous state is not wanted.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// 关机、注销、重启
        /// </summary>
        /// <param name="uFlag"></param>
        private static void DoExitWin(ExitWindows uFlag)
        {
            bool bRet;
            TokPriv1Luid tp;
            // Pseudo-handle for the current process, used only to open its token.
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;

            // Opens the token with the two rights that the lookup and adjustment below need.
            bRet = OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);

            // Exactly one privilege entry is passed, so the count is 1.
            tp.Count = 1;
            tp.Luid = 0L;
            tp.Attr = SE_PRIVILEGE_ENABLED;

            // Writes the shutdown privilege's identifier directly into tp.Luid by reference.
            bRet = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            // Must come before ExitWindowsEx; without the privilege enabled, shutdown and reboot
            // requests are refused.
            bRet = AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            // Passes the caller's mode together with a generic reason code.
            bRet = ExitWindowsEx(uFlag, ShutdownReason.MajorOther);
            if (htok != IntPtr.Zero)
                CloseHandle(htok);
        }

        /// <summary>
        /// Powers the machine off through DoExitWin; the call returns while Windows carries out the
        /// shutdown.
        /// </summary>
        public static void Shutdown()
        {
            DoExitWin(ExitWindows.ShutDown);
        }

        /// <summary>
        /// Ends the interactive session through the same privilege sequence as shutdown.
        /// </summary>
        public static void Logoff()
        {
            DoExitWin(ExitWindows.LogOff);
        }

        /// <summary>
        /// Restarts the machine through DoExitWin with the reboot mode.
        /// </summary>
        public static void Reboot()
        {
            DoExitWin(ExitWindows.Reboot);
        }
        #endregion

        // x86  
        // x64
        public static string GetOperatingSystemType()
        {
            // Both strings stay empty when the query yields no instance, in which case an empty
            // string is returned.
            string strName = ""; string strSysType = "";

            // WMI query over Win32_OperatingSystem; the searcher is disposed when the block ends.
            using (ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
            {
                // Only the first instance is read; the break leaves the loop right after it.
                foreach (ManagementObject mo in moSearcher.Get())
                {
                    // Caption holds the product name of the installed Windows edition;
                    // OSArchitecture holds the system type, the value the method returns.
                    strName = mo["Caption"].ToString();
                    strSysType = mo["OSArchitecture"].ToString();
                    break;
                }
            }
            return strSysType;
        }

        /// <summary>
        /// Starts a hidden cmd that stops and restarts the Windows Audio service and returns
        /// whether cmd launched; it does not wait, so true says nothing about the service's final
        /// state, and any exception gives false.
        /// </summary>
        public static bool PostRestartAudioSerivce()
        {
            try
            {
                // Disposing the Process object only releases its handle; the cmd it started keeps
                // running.
                using (Process proc = new Process())
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;  // 隐藏CMD窗口          
                    startInfo.FileName = "cmd";
                    // The echo answers Y to any confirmation net stop asks, such as for dependent
                    // services; & runs net start whether or not the stop succeeded.
                    startInfo.Arguments = "/c echo Y | (net stop Audiosrv) & net start Audiosrv";
                    proc.StartInfo = startInfo;
                    return proc.Start();
                }
            }
            catch (Exception)
            {
                
            }

            return false;
        }

        public const string AudioProcess = "audiodg";
        /// <summary>
        /// Limit in megabytes; 1024 MB becomes 1024 * 1024 * 1024L = 1,073,741,824 bytes in the
        /// check below.
        /// </summary>
        public const int AudioProcessMaxMB = 1024;
        /// <summary>
        /// Returns true as soon as any audiodg instance reaches the limit; when no instance is
        /// running it returns false.
        /// </summary>
        public static bool CheckAudioSoftwareMemoryLarge()
        {
            // Looked up by process name without path or .exe extension.
            Process[] processes = Process.GetProcessesByName(AudioProcess);
            foreach (var p in processes)
            {
                // Working set and paged size are added, e.g. 700 MB plus 400 MB is 1100 MB, which
                // is at or over 1024 MB and gives true; the L keeps the product in long like the
                // sizes.
                if ((p.WorkingSet64 + p.PagedMemorySize64) >= AudioProcessMaxMB * 1024 * 1024L)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 检查IP地址是否启用
        /// </summary>
        /// <param name="strIPAddress">IP地址</param>
        /// <param name="strMask">子网掩码</param>
        /// <returns>已启用返回True, 否则返回False</returns>
        public static bool CheckNetworkExist(string strIPAddress, string strMask)
        {
            IPAddress ipTemp, maskTemp;
            // Both inputs must parse as IP addresses or the result is false; the parsed values
            // only gate the format, since the match below compares strings.
            if (!IPAddress.TryParse(strIPAddress, out ipTemp) || !IPAddress.TryParse(strMask, out maskTemp))
                return false;

            NetworkInterface[] netifs = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface netif in netifs)
            {
                // Only adapters of Ethernet type are searched, so wireless and other adapter types
                // never match.
                if (netif.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    var ipProperties = netif.GetIPProperties();
                    UnicastIPAddressInformationCollection addresses = ipProperties.UnicastAddresses;
                    //查找IP属性
                    IPv4InterfaceProperties ipv4p = ipProperties.GetIPv4Properties();
                    foreach (UnicastIPAddressInformation ipinfo in addresses)
                    {
                        // IPv4 entries only; only these carry an IPv4 mask to compare.
                        if (ipinfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            string ip = ipinfo.Address.ToString();    //IP地址
                            string mask = ipinfo.IPv4Mask.ToString();     //子网掩码
                            if (ip.Equals(strIPAddress, StringComparison.OrdinalIgnoreCase) && mask.Equals(strMask, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the names in the conflict list that have at least one running process, reading
        /// ConflictSoftware.txt from the application directory.
        /// </summary>
        public static IEnumerable<string> CheckSoftwareRunning()
        {
            // HashSets drop duplicate lines from the file and duplicate hits.
            var foundList = new HashSet<string>();
            var conflicts = new HashSet<string>();

            string szFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConflictSoftware.txt");
            // The default list is written only when the file is absent, so later edits to it are
            // kept and read on every call.
            if (!File.Exists(szFile))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("McAfee");
                sb.AppendLine("ESET NOD32");
                sb.AppendLine("Avast");
                sb.AppendLine("Avira Free Antivirus");
                sb.AppendLine("360杀毒");
                sb.AppendLine("腾讯电脑管家");
                sb.AppendLine("QQPCTray");

                // Written as GB2312 so the Chinese entries survive; reading uses the same
                // encoding, so a hand-edited file must be saved in it too.
                using (StreamWriter sw = new StreamWriter(szFile, false, Encoding.GetEncoding("gb2312")))
                {
                    sw.Write(sb.ToString());
                }
            }

            using (StreamReader sr = new StreamReader(szFile, Encoding.GetEncoding("gb2312")))
            {
                // Every line, blank ones included, becomes a candidate name.
                while (!sr.EndOfStream)
                    conflicts.Add(sr.ReadLine());
            }

            foreach (var item in conflicts)
            {
                // Matched against the process name without path or extension, so an entry
                // containing spaces matches only a process named exactly that way.
                var processes = Process.GetProcessesByName(item);
                if (processes.Length > 0)
                    foundList.Add(item);
            }

            // An empty set means no listed name was running.
            return foundList;
        }

        /// <summary>
        /// 检查是否允许自动更新windows系统功能是否启用
        /// 使用组策略终止 Windows 更新
        /// 此策略设置控制 Windows Update 是否在检测更新、下载和安装时自动连接到终结点（“Windows 更新终结点”）
        /// 如果禁用或未配置此策略设置，则计算机连接到 Windows Update 终结点时将不依赖于Windows更新功能。
        /// 这种行为的功能由其他策略设置控制。
        /// 如果启用此策略设置，则当计算机尝试自动更新时不会连接到 Windows Update，脱机扫描除外。
        /// </summary>
        /// <returns></returns>
        public static bool CheckAutoUpdateEnable()
        {
            // reg first holds the HKLM root and is then replaced by the subkey, so the finally
            // block closes the subkey when one was opened.
            RegistryKey reg = null;
            try
            {
                reg = Registry.LocalMachine;
                // Opened read-only; a missing AU policy key means no update policy is set.
                reg = reg.OpenSubKey(@"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU");
                if (reg == null)
                {
                    return true;    // 终止自动更新键未创建, 默认允许更新
                }
                var regNames = reg.GetValueNames();
                // A NoAutoUpdate value makes this return false only when its data is nonzero.
                return !regNames.Contains("NoAutoUpdate") || Convert.ToInt32(reg.GetValue("NoAutoUpdate")) == 0;      // 终止自动更新未配置, 返回True
            }
            catch
            {
                // 终止自动更新未配置 设置成功 默认允许更新
            }
            finally
            {
                if (reg != null)
                    reg.Close();
            }
            // Reached only when opening or reading the key threw, such as for denied access; that
            // case counts as updates enabled.
            return true;
        }

        /// <summary>
        /// 禁用 Win10自动更新
        /// 请参阅:https://docs.microsoft.com/zh-cn/windows/deployment/update/waas-wu-settings#using-registry-keys-to-manage-windows-update
        /// </summary>
        public static void DisableAutoUpdate()
        {
            // Write-once: a machine that already has DisableAutoUpdate.bat runs that copy, so
            // edits to the lines below take effect only after the file is deleted.
            string szFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DisableAutoUpdate.bat");
            if (!File.Exists(szFile))
            {
                #region 创建文件
                StringBuilder sb = new StringBuilder();
                // Each step ends in && echo successful || echo failure so the console shows one
                // outcome per step, and 2>nul hides error text where a target is absent.
                sb.AppendLine("taskkill /im Windows10UpgraderApp.exe 2>nul && echo successful || echo failure");
                sb.AppendLine("del /f /q \"%USERPROFILE%\\Desktop\\微软 Windows 10 易升.lnk\" 2>nul && echo successful || echo failure");
                sb.AppendLine("del /f /q \"%USERPROFILE%\\Desktop\\Windows 10 Update Assistant.lnk\" 2>nul && echo successful || echo failure");
                // Inbound firewall rules block each upgrade-assistant executable by path;
                // EnableAutoUpdate deletes them by the same names and paths, so both lists must
                // stay in step.
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_Windows10UpgraderApp\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\Windows10UpgraderApp.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_WinREBootApp32\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\WinREBootApp32.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_WinREBootApp64\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\WinREBootApp64.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_bootsect\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\bootsect.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_DW20\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\DW20.EXE\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_DWTRIG20\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\DWTRIG20.EXE\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_GatherOSState\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\GatherOSState.EXE\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_GetCurrentRollback\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\GetCurrentRollback.EXE\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_HttpHelper\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\HttpHelper.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_UpdateAssistant\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistant\\UpdateAssistant.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_UpdateAssistantCheck\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistant\\UpdateAssistantCheck.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_Windows10Upgrade\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistant\\Windows10Upgrade.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_UpdateAssistantV2\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistantV2\\UpdateAssistant.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_UpdateAssistantCheckV2\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistantV2\\UpdateAssistantCheck.exe\" action=block && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall add rule name=\"Block_Windows10UpgradeV2\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistantV2\\Windows10Upgrade.exe\" action=block && echo successful || echo failure");
                // cacls with /p everyone:n replaces the ACL of the matching executables with no
                // access for Everyone; echo y answers its confirmation prompt.
                sb.AppendLine("echo y|cacls C:\\Windows\\UpdateAssistant\\*.exe /t /p everyone:n 2>nul && echo successful || echo failure");
                sb.AppendLine("echo y|cacls C:\\Windows10Upgrade\\*.exe /t /p everyone:n 2>nul && echo successful || echo failure");
                // Stops the update service, then sets its start type to disabled so it stays
                // stopped after a restart.
                sb.AppendLine("net stop wuauserv && echo successful || echo failure");
                sb.AppendLine("sc config wuauserv start= disabled && echo successful || echo failure");
                // Deletes the scheduled tasks that would run the update assistant; 2>nul hides
                // errors for tasks that do not exist.
                sb.AppendLine("schtasks /delete /TN \"\\Microsoft\\Windows\\UpdateOrchestrator\\UpdateAssistant\" /f 2>nul && echo successful || echo failure");
                sb.AppendLine("schtasks /delete /TN \"\\Microsoft\\Windows\\UpdateOrchestrator\\UpdateAssistantAllUsersRun\" /f 2>nul && echo successful || echo failure");
                sb.AppendLine("schtasks /delete /TN \"\\Microsoft\\Windows\\UpdateOrchestrator\\UpdateAssistantCalendarRun\" /f 2>nul && echo successful || echo failure");
                sb.AppendLine("schtasks /delete /TN \"\\Microsoft\\Windows\\UpdateOrchestrator\\UpdateAssistantWakeupRun\" /f 2>nul && echo successful || echo failure");
                // The temporary .reg file is deleted first because the following echo lines append
                // with >>, so leftover content would otherwise end up in the import.
                sb.AppendLine("del /q /f %SYSTEMDRIVE%\\NAU.reg 2>nul && echo successful || echo failure");
                sb.AppendLine("echo Windows Registry Editor Version 5.00 >> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo.>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo [HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\WindowsUpdate]>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                // Sets both policy values to dword 1; NoAutoUpdate under AU is the value
                // CheckAutoUpdateEnable looks for.
                sb.AppendLine("echo \"DoNotConnectToWindowsUpdateInternetLocations\"=dword:00000001 >> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo.>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo [HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\WindowsUpdate\\AU]>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo \"NoAutoUpdate\"=dword:00000001>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                // Importing writes to HKLM, and the script runs with the caller's rights, so the
                // calling process must already be elevated for this and the service steps to
                // succeed.
                sb.AppendLine("REG IMPORT %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("del /q /f %SYSTEMDRIVE%\\NAU.reg 2>nul && echo successful || echo failure");

                using (StreamWriter sw = new StreamWriter(szFile, false, Encoding.GetEncoding("gb2312")))
                {
                    sw.Write(sb.ToString());
                }
                #endregion
            }

            // Blocks until the script has finished.
            ExecuteProgram(szFile);
        }


        /// <summary>
        /// 启用自动更新
        /// </summary>
        public static void EnableAutoUpdate()
        {
            // Same write-once rule as DisableAutoUpdate: an existing EnableAutoUpdate.bat is run
            // as it stands.
            string szFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EnableAutoUpdate.bat");
            if (!File.Exists(szFile))
            {
                #region 创建文件
                StringBuilder sb = new StringBuilder();
                // Rebuilds the .reg file the same way, but the =- entries delete the two policy
                // values, after which CheckAutoUpdateEnable reports true.
                sb.AppendLine("del /q /f %SYSTEMDRIVE%\\NAU.reg 2>nul && echo successful || echo failure");
                sb.AppendLine("echo Windows Registry Editor Version 5.00 >> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo.>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo [HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\WindowsUpdate]>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo \"DoNotConnectToWindowsUpdateInternetLocations\"=- >> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo.>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo [HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\WindowsUpdate\\AU]>> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("echo \"NoAutoUpdate\"=->> %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("REG IMPORT %SYSTEMDRIVE%\\NAU.reg && echo successful || echo failure");
                sb.AppendLine("del /q /f %SYSTEMDRIVE%\\NAU.reg 2>nul && echo successful || echo failure");
                // Returns the start type to manual, then starts the service.
                sb.AppendLine("sc config wuauserv start= demand && echo successful || echo failure");
                sb.AppendLine("net start wuauserv && echo successful || echo failure");
                // Deletes the rules by the names and paths DisableAutoUpdate created; this script
                // reverts only firewall rules, registry values and the service.
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_Windows10UpgraderApp\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\Windows10UpgraderApp.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_WinREBootApp32\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\WinREBootApp32.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_WinREBootApp64\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\WinREBootApp64.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_bootsect\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\bootsect.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_DW20\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\DW20.EXE\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_DWTRIG20\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\DWTRIG20.EXE\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_GatherOSState\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\GatherOSState.EXE\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_GetCurrentRollback\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\GetCurrentRollback.EXE\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_HttpHelper\" dir=in program=\"%SYSTEMDRIVE%\\Windows10Upgrade\\HttpHelper.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_UpdateAssistant\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistant\\UpdateAssistant.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_UpdateAssistantCheck\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistant\\UpdateAssistantCheck.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_Windows10Upgrade\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistant\\Windows10Upgrade.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_UpdateAssistantV2\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistantV2\\UpdateAssistant.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_UpdateAssistantCheckV2\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistantV2\\UpdateAssistantCheck.exe\" && echo successful || echo failure");
                sb.AppendLine("netsh advfirewall firewall delete rule name=\"Block_Windows10UpgradeV2\" dir=in program=\"%SYSTEMROOT%\\UpdateAssistantV2\\Windows10Upgrade.exe\" && echo successful || echo failure");
                
                using (StreamWriter sw = new StreamWriter(szFile, false, Encoding.GetEncoding("gb2312")))
                {
                    sw.Write(sb.ToString());
                }
                #endregion
            }

            ExecuteProgram(szFile);            
        }


        /// <summary>
        /// Runs the given file from its own directory and waits for it; a missing directory returns
        /// without running, and any exception is swallowed, so callers get no sign of failure.
        /// </summary>
        private static void ExecuteProgram(string strProgramFilePath)
        {
            Process process = null;
            try
            {

                // Split so the script runs with its own folder as working directory and relative
                // paths inside it resolve there.
                var dir = Path.GetDirectoryName(strProgramFilePath);
                var programName = Path.GetFileName(strProgramFilePath);
                if (!Directory.Exists(dir))
                    return;
                process = new Process();
                process.StartInfo.WorkingDirectory = dir;
                // A bare file name works because UseShellExecute defaults to true in .NET
                // Framework, and then WorkingDirectory is used to locate the file.
                process.StartInfo.FileName = programName;
                process.StartInfo.Arguments = "";
                // A normal window lets the user see the script's successful and failure lines.
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
                // Blocks the calling thread, including a UI thread, until the script exits.
                process.WaitForExit();                
            }
            catch
            {
            }
            finally
            {
                // Releases the process resources whether or not the start succeeded.
                if (process != null)
                    process.Close();
            }

        }
    }
}
