/*
 * Windows-side helpers: clearing a read-only flag or deleting a directory after an access error,
 * switching the keyboard layout through a broadcast input-language request, handing a string to
 * another program's main window via WM_COPYDATA or launching that program, and deep-copying
 * objects through a Newtonsoft.Json round trip.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static partial class CUtil
    {
        private const uint WM_INPUTLANGCHANGEREQUEST = 0x0050;
        private const int HWND_BROADCAST = 0xffff;
        private const string en_US = "00000409";
        private const string cn_ZH = "00000804";
        private const uint KLF_ACTIVATE = 1;

        [DllImport("user32.dll")]
        private static extern bool PostMessage(int hhwnd, uint msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32.dll")]
        private static extern IntPtr LoadKeyboardLayout(string pwszKLID, uint Flags);

        /// <summary>
        /// Returns true when a directory was deleted or a read-only flag was cleared, so the caller
        /// can retry the open; Directory.Delete throws for a non-empty directory, and the catch
        /// turns that and any other error into false.
        /// </summary>
        public static bool OpenFileCatch(UnauthorizedAccessException e, string path)
        {
            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(path);
                System.IO.FileAttributes attributes = file.Attributes;
                if ((attributes & FileAttributes.Directory) != 0)
                    System.IO.Directory.Delete(path);
                else if ((attributes & FileAttributes.ReadOnly) != 0)
                    file.Attributes = (attributes & ~FileAttributes.ReadOnly);
                else
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void EnableEnglishInput()
        {
            // LoadKeyboardLayout loads and activates the layout, and its handle goes as lparam of
            // WM_INPUTLANGCHANGEREQUEST posted to HWND_BROADCAST, asking every top-level window to
            // switch.
            PostMessage(HWND_BROADCAST,
            WM_INPUTLANGCHANGEREQUEST,
            IntPtr.Zero,
            LoadKeyboardLayout(en_US, KLF_ACTIVATE));
        }

        public static void EnableChineseInput()
        {
            PostMessage(HWND_BROADCAST,
            WM_INPUTLANGCHANGEREQUEST,
            IntPtr.Zero,
            LoadKeyboardLayout(cn_ZH, KLF_ACTIVATE));
        }

        #region Send Window Message
        public static void SendWindowMessage(string param, string appName, string appFileName)
        {
            // GetProcessesByName takes the name without extension; when matches exist only the
            // first one's main window receives the data and is brought forward, otherwise
            // appFileName is started with param as its arguments.
            System.Diagnostics.Process[] processArray = System.Diagnostics.Process.GetProcessesByName(appName);
            if (processArray.Length != 0)
            {
                if (!string.IsNullOrEmpty(param))
                {
                    User32DLLHelper.COPYDATASTRUCT structTemp;
                    byte[] arrBytes = Encoding.Default.GetBytes(param);
                    int nLength = arrBytes.Length;
                    structTemp.dwData = System.IntPtr.Zero;
                    // cbData is the Encoding.Default byte count of param plus one, leaving room
                    // for a terminating zero.
                    structTemp.cbData = nLength + 1;
                    structTemp.lpData = param;
                    User32DLLHelper.SendMessage(processArray[0].MainWindowHandle.ToInt32(), User32DLLHelper.WM_COPYDATA, 0, ref structTemp);
                }

                User32DLLHelper.SetForegroundWindow(processArray[0].MainWindowHandle);
            }
            else
            {
                var startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = appFileName ?? "";
                startInfo.Arguments = string.Format("{0}", param);
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

                System.Diagnostics.Process appProcess = System.Diagnostics.Process.Start(startInfo);
            }
        }
        //Always Open Port Number set Window
        public static void SendWindowMessageOpenNewAlways(string param, string appName, string appFileName)
        {
            System.Diagnostics.Process[] processArray = System.Diagnostics.Process.GetProcessesByName(appName);
            {
                // Starts a new instance every time, whether or not a process named appName is
                // already running.
                var startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = appFileName ?? "";
                startInfo.Arguments = string.Format("{0}", param);
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

                System.Diagnostics.Process appProcess = System.Diagnostics.Process.Start(startInfo);
            }
        }
        #endregion

        #region Get ID
        /// <summary>
        /// Only what Newtonsoft.Json serializes by default is carried into the copy; any exception
        /// yields null, and a null source also comes back as null.
        /// </summary>
        public static T DeepCopyByJson<T>(T source) where T : class
        {
            T result = default(T);

            try
            {
                string jsonSrc = JsonConvert.SerializeObject(source);
                result = JsonConvert.DeserializeObject<T>(jsonSrc);
            }
            catch
            {
            }

            return result;
        }
        #endregion

    }

}
