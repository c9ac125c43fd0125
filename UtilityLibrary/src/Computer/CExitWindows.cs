using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Computer
{
    /// <summary>
    /// Options for Shutdown (Parameter of ExitWindows)
    /// </summary>
    [Flags]
    public enum ShutdownReason : uint
    {
        /// <summary>
        /// Application issue.
        /// </summary>
        MajorApplication = 0x00040000,
        /// <summary>
        /// Hardware issue.
        /// </summary>
        MajorHardware = 0x00010000,
        /// <summary>
        /// The shutdown was initiated through a legacy API.
        /// </summary>
        MajorLegacyApi = 0x00070000,
        /// <summary>
        /// Operating system issue.
        /// </summary>
        MajorOperatingSystem = 0x00020000,
        /// <summary>
        /// Other issue.
        /// </summary>
        MajorOther = 0x00000000,
        /// <summary>
        /// Power failure.
        /// </summary>
        MajorPower = 0x00060000,
        /// <summary>
        /// Software issue.
        /// </summary>
        MajorSoftware = 0x00030000,
        /// <summary>
        /// System failure.
        /// </summary>
        MajorSystem = 0x00050000,
        /// <summary>
        /// The system cannot recover from a critical software error.
        /// </summary>
        MinorBlueScreen = 0x0000000F,
        /// <summary>
        /// The network cable was unplugged.
        /// </summary>
        MinorCordUnplugged = 0x0000000b,
        /// <summary>
        /// Disk drive error.
        /// </summary>
        MinorDisk = 0x00000007,
        /// <summary>
        /// Environment issue.
        /// </summary>
        MinorEnvironment = 0x0000000c,
        /// <summary>
        /// A device driver caused an error.
        /// </summary>
        MinorHardwareDriver = 0x0000000d,
        /// <summary>
        /// Software update.
        /// </summary>
        MinorHotfix = 0x00000011,
        /// <summary>
        /// The system stopped responding.
        /// </summary>
        MinorHung = 0x00000005,
        /// <summary>
        /// An incomplete installation operation caused the computer to stop responding or function incorrectly.
        /// </summary>
        MinorInstallation = 0x00000002,
        /// <summary>
        /// Planned shutdown.
        /// </summary>
        MinorMaintenance = 0x00000001,
        /// <summary>
        /// MMC issue.
        /// </summary>
        MinorMMC = 0x00000019,
        /// <summary>
        /// Network connectivity issue.
        /// </summary>
        MinorNetworkConnectivity = 0x00000014,
        /// <summary>
        /// A network card error, or network driver error occurred.
        /// </summary>
        MinorNetworkCard = 0x00000009,
        /// <summary>
        /// Other issue.
        /// </summary>
        MinorOther = 0x00000000,
        /// <summary>
        /// A device driver error occurred. 
        /// </summary>
        MinorOtherDriver = 0x0000000e,
        /// <summary>
        /// Power outage.
        /// </summary>
        MinorPowerSupply = 0x0000000a,
        /// <summary>
        /// A system processor error occurred.
        /// </summary>
        MinorProcessor = 0x00000008,
        /// <summary>
        /// Reconfiguration.
        /// </summary>
        MinorReconfig =0x00000004,
        /// <summary>
        /// Security issue.
        /// </summary>
        MinorSecurity = 0x00000013,
        /// <summary>
        /// Software security update.
        /// </summary>
        MinorSecurityFix = 0x00000012,
        /// <summary>
        /// Software security update rollback.
        /// </summary>
        MinorSecurityFixUninstall = 0x00000018,
        /// <summary>
        /// Software Service Pack update.
        /// </summary>
        MinorServicePack = 0x00000010,
        /// <summary>
        /// Software Service Pack update rollback
        /// </summary>
        MinorServicePackUninstall = 0x00000016,
        /// <summary>
        /// Remote Desktop or Terminal Services error.
        /// </summary>
        MinorTermSrv = 0x00000020,
        /// <summary>
        /// The system became unstable.
        /// </summary>
        MinorUnstable = 0x00000006,
        /// <summary>
        /// Software upgrade.
        /// </summary>
        MinorUpgrade = 0x00000003,
        /// <summary>
        /// A WMI (Windows Management Instrumentation) issue.
        /// </summary>
        MinorWMI = 0x00000015,
        /// <summary>
        /// Indicates whether the message was created by a user.
        /// </summary>
        FlagUserDefined = 0x40000000,
        /// <summary>
        /// The system shutdown is planned.
        /// </summary>
        FlagPlanned = 0x80000000
    };

    /// <summary>
    /// Parameter of ExitWindows
    /// </summary>
    [Flags]
    public enum ExitWindows : uint
    {
        /// <summary>
        /// Logs off the interactive user.
        /// </summary>
        LogOff = 0x00,
        /// <summary>
        /// Shuts down the system and then turns off the power.
        /// </summary>
        ShutDown = 0x01,
        /// <summary>
        /// Shuts down the system and then restarts the system.
        /// </summary>
        Reboot = 0x02,
        /// <summary>
        /// Force terminate any application even it does not response to WM_QUERYENDSESSION nor  WM_ENDSESSION.
        /// </summary>
        Force = 0x04,
        /// <summary>
        /// Turn the machine off
        /// The system must support the power-off feature..
        /// </summary>
        PowerOff = 0x08,
        /// <summary>
        /// Forces processes to terminate if they do not respond.
        /// </summary>
        ForceIfHung = 0x10,
    }

    /// <summary>
    /// Used to pass in the token enforcing privilege adjustment
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TokPriv1Luid
    {

        /// <summary>
        /// Number of entries
        /// </summary>
        public int Count;
        /// <summary>
        /// The LUID value of the privilege to be modified
        /// </summary>
        public long Luid;
        /// <summary>
        /// The attribute to set on the privilege entry
        /// </summary>
        public int Attr;
    }
}
