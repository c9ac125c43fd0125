using System;
using System.Net.Sockets;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// C#錯誤碼表
    /// https://docs.microsoft.com/en-us/dotnet/api/system.exit(v=vs.110).aspx
    /// C#出現不明原因Exception
    /// https://msdn.microsoft.com/en-us/library/dd233145(v=vs.110).aspx#BKMK_Uninitialized
    /// </summary>
    public static class CFileCode
    {
        /// <summary>
        /// HRESULT_FROM_WIN32
        /// #define HRESULT_FROM_WIN32(x) ((x) ? (HRESULT) (((x) & 0x0000FFFF) | 0x80070000) : SEC_E_OK) 
        /// </summary>
        public static System.Net.Sockets.SocketError FileCodeToSocketError(CFileCode.EFileCode code)
        {
            if ((code & CFileCode.EFileCode.SocketFlag) == CFileCode.EFileCode.SocketFlag)
            {
                return (System.Net.Sockets.SocketError)((int)code & 0x5EFFFFFF);
            }


            return System.Net.Sockets.SocketError.Success;


        } // end

        public static string GetHResultMessage(CFileCode.EHResults hresult)
        {
            return GetHResultMessage((int)hresult);
        } // end

        public static string GetHResultMessage(System.Net.Sockets.SocketError error)
        {
            return new System.ComponentModel.Win32Exception((int)error).Message;

        } // end

        public static string GetHResultMessage(int hresult)
        {
            if ((hresult & (int)CFileCode.EFileCode.SocketFlag) == (int)CFileCode.EFileCode.SocketFlag)
                hresult &= 0x5EFFFFFF;

            return new System.ComponentModel.Win32Exception(hresult).Message;
        }

        public static string GetSocketErrorMessage(System.Net.Sockets.SocketError error)
        {
            return new System.ComponentModel.Win32Exception((int)error).Message;
        }



        public static string GetFileCodeMessage(this CFileCode.EFileCode code)
        {
            switch (code)
            {
                case CFileCode.EFileCode.OperationCanceled:
                    return "The operation was canceled.";

                case CFileCode.EFileCode.ContentDifferent:
                    return "The contents of the file are different";

            }


            if (IsHResultError(code))
                return GetHResultMessage((int)code);

            return "Success";


        } // end

        public static bool IsSocketError(CFileCode.EFileCode code)
        {
            return (code & CFileCode.EFileCode.SocketFlag) == CFileCode.EFileCode.SocketFlag;
        }


        public static bool IsCheckFileError(CFileCode.EFileCode code)
        {
            return ((code & CFileCode.EFileCode.SocketFlag) == CFileCode.EFileCode.SocketFlag);
        }

        /// <summary>
        /// 判斷Code是否是需要下載檔案的Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool FileCodeIsNeedUpdate(CFileCode.EFileCode code)
        {
            return code == CFileCode.EFileCode.FileNotFound ||
                code == CFileCode.EFileCode.DirectorynotFound ||
                code == CFileCode.EFileCode.ContentDifferent;
        }

        /// <summary>
        /// 是否為hresult錯誤
        /// </summary>
        public static bool IsHResultError(CFileCode.EHResults code)
        {
            return (int)code <= -1;
        }


        public static bool IsHResultError(CFileCode.EFileCode code)
        {
            return (int)code <= -1;
        }


        public static bool IsHResultError(int hresult)
        {
            return hresult <= -1;
        }



        /// <summary>
        /// 錯誤回傳碼 
        /// </summary>
        public enum EFileCode : int
        {

            /// <summary>
            /// 這是c# HRESULT E_FAIL for unspecified failure.
            /// </summary>
            EFail = -2147467259,

            /// <summary>
            /// Use more than once object.
            /// </summary>
            ObjectDisposed = -2146232798,

            /// <summary>
            /// Network error.
            /// </summary>
            NetworkError = -2147221140,

            /// <summary>
            /// 操作Timeout
            /// </summary>
            Timeout = -2146233083,

            /// <summary>
            /// 傳送不合法的參數,可能是空的字串或NULL
            /// </summary>
            InvalidArg = unchecked((int)0x80070057),

            /// <summary>
            /// 因為檔案已經存在.配合Copy函式
            /// </summary>
            FileExists = unchecked((int)0x80070050),

            /// <summary>
            /// 這個通常是也有另外一個程式或者process在同一時間使用者此檔案，所以此檔案被系統鎖住。
            /// </summary>
            CannotAccessBecauseByAnother = -2147024864,

            /// <summary>
            /// EndOfInfo
            /// </summary>
            EndOfStream = -2147024858,

            /// <summary>
            /// 檔案無法讀取.C#特有
            /// </summary>
            FileLoad = -2146232799,

            /// <summary>
            /// 檔案不存在.
            /// </summary>
            FileNotFound = unchecked((int)0x80070002),

            /// <summary>
            /// 資料夾不存在.
            /// </summary>
            DirectorynotFound = unchecked((int)0x80070003),

            /// <summary>
            /// 檔案路徑過長.
            /// </summary>
            PathTooLong = unchecked((int)0x800700CE),

            /// <summary>
            /// The operation was canceled.
            /// </summary>
            OperationCanceled = unchecked((int)0x8013153B),


            /// <summary>
            /// 檔案或目錄有誤或受系統完整性保護防止修改
            /// </summary>
            CorIO = -2146232800,

            /// <summary>
            /// HRESULT E_POINTER
            /// </summary>
            NullRef = -2147467261,

            /// <summary>
            /// 檔名為空
            /// </summary>
            PathNameEmpty = -2147467261,



            /// <summary>
            /// The SOCKET_FLAG / C_FlagSeverityError.
            /// </summary>
            SocketFlag = 0x21000000,

            /// <summary>
            /// The SOCKET / (EFileCodeSocketFlag or C_FlagSeverityError).
            /// </summary>
            Socket = unchecked((int)0xA1000000),

            /// <summary>
            /// An unexpected network error occurred. The HResult equivalent of
            /// <see cref="System.Net.Sockets.SocketError">SocketError</see>.
            /// </summary>
            SocketError = unchecked((int)0xA100FFFF),

            /// <summary>
            /// The overlapped operation was aborted due to the closure of the
            /// <see cref="System.Net.Sockets.Socket">Socket</see>.
            /// </summary>
            OperationAborted = unchecked((int)0xA10003E3),

            /// <summary>
            /// Overlapped I/O event is not in a signaled state.
            /// </summary>
            IOPending = unchecked((int)0xA10003E5),

            /// <summary>
            /// The (blocking) call was canceled via
            /// <see cref="System.Net.Sockets.Socket.Close()">Close</see>.
            /// </summary>
            Interrupted = unchecked((int)0xA1002714),

            /// <summary>
            /// An attempt was made to access a
            /// <see cref="System.Net.Sockets.Socket">Socket</see> in a way that is
            /// forbidden by its access permissions.
            /// </summary>
            AccessDenied = unchecked((int)0xA100271D),

            /// <summary>
            /// A invalid pointer address was detected by the underlying operating system.
            /// </summary>
            Fault = unchecked((int)0xA100271E),

            /// <summary>
            /// An invalid argument was supplied to a
            /// <see cref="System.Net.Sockets.Socket">Socket</see> member.
            /// </summary>
            InvalidArgument = unchecked((int)0xA1002726),

            /// <summary>
            /// There are too many open sockets in the underlying service provider.
            /// </summary>
            TooManyOpenSockets = unchecked((int)0xA1002728),

            /// <summary>
            /// An operation on a nonblocking socket cannot be completed immediately.
            /// </summary>
            WouldBlock = unchecked((int)0xA1002733),

            /// <summary>
            /// A blocking operation is currently executing.
            /// </summary>
            InProgress = unchecked((int)0xA1002734),

            /// <summary>
            /// The nonblocking <see cref="System.Net.Sockets.Socket">Socket</see>
            /// already has an operation in progress.
            /// </summary>
            AlreadyInProgress = unchecked((int)0xA1002735),

            /// <summary>
            /// A <see cref="System.Net.Sockets.Socket">Socket</see> operation was
            /// attempted on a non-socket.
            /// </summary>
            NotSocket = unchecked((int)0xA1002736),

            /// <summary>
            /// A required address was omitted from an operation on a
            /// <see cref="System.Net.Sockets.Socket">Socket</see>.
            /// </summary>
            DestinationAddressRequired = unchecked((int)0xA1002737),

            /// <summary>
            /// The datagram is too long.
            /// </summary>
            MessageSize = unchecked((int)0xA1002738),

            /// <summary>
            /// The protocol type is incorrect for this
            /// <see cref="System.Net.Sockets.Socket">Socket</see>.
            /// </summary>
            ProtocolType = unchecked((int)0xA1002739),

            /// <summary>
            /// An unknown, invalid or unsupported option or level was used with a
            /// <see cref="System.Net.Sockets.Socket">Socket</see>.
            /// </summary>
            ProtocolOption = unchecked((int)0xA100273A),

            /// <summary>
            /// The protocol is not implemented or has not been configured.
            /// </summary>
            ProtocolNotSupported = unchecked((int)0xA100273B),

            /// <summary>
            /// The support for the specified socket type does not exist in this address family.
            /// </summary>
            SocketNotSupported = unchecked((int)0xA100273C),

            /// <summary>
            /// The attempted operation is not supported for the type of object referenced.
            /// </summary>
            OperationNotSupported = unchecked((int)0xA100273D),

            /// <summary>
            /// The protocol family is not implemented or has not been configured.
            /// </summary>
            ProtocolFamilyNotSupported = unchecked((int)0xA100273E),

            /// <summary>
            /// The address family specified is not supported.
            /// </summary>
            AddressFamilyNotSupported = unchecked((int)0xA100273F),

            /// <summary>
            /// The network address is in use.
            /// </summary>
            AddressAlreadyInUse = unchecked((int)0xA1002740),

            /// <summary>
            /// The network address is not available.
            /// </summary>
            AddressNotAvailable = unchecked((int)0xA1002741),

            /// <summary>
            /// A <see cref="System.Net.Sockets.Socket">Socket</see> operation
            /// encountered a dead network.
            /// </summary>
            NetworkDown = unchecked((int)0xA1002742),

            /// <summary>
            /// A <see cref="System.Net.Sockets.Socket">Socket</see> operation was
            /// attempted to an unreachable network.
            /// </summary>
            NetworkUnreachable = unchecked((int)0xA1002743),

            /// <summary>
            /// The connection has been broken due to
            /// <see cref="System.Net.Sockets.Socket.KeepAlive">keep-alive</see>
            /// activity detecting a failure while the operation was in progress.
            /// </summary>
            NetworkReset = unchecked((int)0xA1002744),

            /// <summary>
            /// An established connection was aborted by the software in your host computer.
            /// </summary>
            ConnectionAborted = unchecked((int)0xA1002745),

            /// <summary>
            /// An existing connection was forcibly closed by the remote host.
            /// </summary>
            ConnectionReset = unchecked((int)0xA1002746),

            /// <summary>
            /// An operation on a <see cref="System.Net.Sockets.Socket">Socket</see>
            /// could not be performed because the system lacked sufficient buffer space.
            /// </summary>
            NoBufferSpaceAvailable = unchecked((int)0xA1002747),

            /// <summary>
            /// A connect request was made on an already connected
            /// <see cref="System.Net.Sockets.Socket">Socket</see>.
            /// </summary>
            IsConnected = unchecked((int)0xA1002748),

            /// <summary>
            /// A request to send or receive data was disallowed because the
            /// <see cref="System.Net.Sockets.Socket">Socket</see> is not connected and
            /// (when sending on a datagram socket using
            /// <see cref="System.Net.Sockets.Socket.Send(Byte[])">Send</see>)
            /// no address was supplied.
            /// </summary>
            NotConnected = unchecked((int)0xA1002749),

            /// <summary>
            /// A request to send or receive data was disallowed because the
            /// <see cref="System.Net.Sockets.Socket">Socket</see> had already been shut
            /// down in that direction with a previous
            /// <see cref="System.Net.Sockets.Socket.Shutdown">Shutdown</see> call.
            /// </summary>
            Shutdown = unchecked((int)0xA100274A),

            /// <summary>
            /// A
            /// <see cref="System.Net.Sockets.Socket">Socket</see>
            /// operation failed to complete because the connected party did not properly
            /// respond after a period of time.
            /// </summary>
            SocketTimedOut = unchecked((int)0xA100274C),

            /// <summary>
            /// No connection could be made because the target machine actively refused it.
            /// </summary>
            ConnectionRefused = unchecked((int)0xA100274D),

            /// <summary>
            /// The remote host is down.
            /// </summary>
            HostDown = unchecked((int)0xA1002750),

            /// <summary>
            /// There is no network route to the specified host.
            /// </summary>
            HostUnreachable = unchecked((int)0xA1002751),

            /// <summary>
            /// A limit on the number of tasks supported by the underlying service
            /// provider has been reached.
            /// </summary>
            ProcessLimit = unchecked((int)0xA1002753),

            /// <summary>
            /// The underlying network subsystem is not ready for network
            /// communication.
            /// </summary>
            SystemNotReady = unchecked((int)0xA100276B),

            /// <summary>
            /// The version of the underlying network subsystem is outside the
            /// required range.
            /// </summary>
            VersionNotSupported = unchecked((int)0xA100276C),

            /// <summary>
            /// The underlying network subsystem has not been initialized.
            /// </summary>
            NotInitialized = unchecked((int)0xA100276D),

            /// <summary>
            /// The connection has been shut down gracefully.
            /// </summary>
            Disconnecting = unchecked((int)0xA1002775),

            /// <summary>
            /// The specified class was not found.
            /// </summary>
            TypeNotFound = unchecked((int)0xA100277D),

            /// <summary>
            /// No such host is known.
            /// </summary>
            HostNotFound = unchecked((int)0xA1002AF9),

            /// <summary>
            /// A temporary error was detected on the host.
            /// </summary>
            TryAgain = unchecked((int)0xA1002AFA),

            /// <summary>
            /// The network subsystem has failed.
            /// </summary>
            NoRecovery = unchecked((int)0xA1002AFB),

            /// <summary>
            /// The specified name is valid, however no data record of the
            /// requested type exists.
            /// </summary>
            NoData = unchecked((int)0xA1002AFC),

            /// <summary>
            /// The check file flag.
            /// </summary>
            CheckFileFlag = 0x21000000, // XTo2Utility的自訂錯誤代碼

            /// <summary>
            /// Arbin中的檔案端的A參考值有誤
            /// </summary>
            CheckFileRef = unchecked((int)0xA1000001), // 自定義的 facility code

            /// <summary>
            /// 錯誤的旗標 Hresult 如果為負值代表錯誤
            /// </summary>
            HResultError = unchecked((int)0xFFFFFFFF),  // 自定義的錯誤標誌碼.


            /// <summary>
            /// 成功 但沒有改變.用於補獲資訊
            /// </summary>
            SuccessNoChanged = 0,

            /// <summary>
            /// 成功.自定義的成功Hresult值 (資訊不相同 檔案沒有更改) LookupFileResult
            /// </summary>
            SuccessNewest = 1,

            /// <summary>
            /// 檔案內容不同 (取得資訊 , ) DirLookup..LookupFileResult
            /// </summary>
            ContentDifferent = 2,

        }

        public enum EHResults : int
        {

            RO_E_CLOSED = unchecked((int)((int)-2147483629)), // RO_E_CLOSED

            // This collection has been changed since the enumerator was obtained.
            E_CHANGED_STATE = unchecked((int)((int)-2147483636)), // E_CHANGED_STATE
            E_BOUNDS = unchecked((int)((int)-2147483637)),
            E_FAIL = unchecked((int)((int)-2147467259)),
            E_POINTER = unchecked((int)((int)-2147467261)),
            E_NOTIMPL = unchecked((int)((int)-2147467263)), // E_NOTIMPL
            REGDB_E_CLASSNOTREG = unchecked((int)((int)-2147221164)), // REGDB_E_CLASSNOTREG

            // Network error.
            COR_E_NETWORK_ERROR = unchecked((int)((int)-2147221140)), // COR_E_NETWORK_ERROR

            COR_E_AMBIGUOUSMATCH = unchecked((int)((int)-2147475171)),

            COR_E_APPDOMAINUNLOADED = unchecked((int)((int)-2146234348)),

            COR_E_APPLICATION = unchecked((int)((int)-2146232832)),

            COR_E_ARGUMENT = unchecked((int)((int)-2147024809)), // E_INVALIDARG

            COR_E_ARGUMENTOUTOFRANGE = unchecked((int)((int)-2146233086)), // COR_E_ARGUMENTOUTOFRANGE
            COR_E_ARITHMETIC = unchecked((int)((int)-2147024362)), // COR_E_ARITHMETIC
            COR_E_ARRAYTYPEMISMATCH = unchecked((int)((int)-2146233085)), // COR_E_ARRAYTYPEMISMATCH
            COR_E_BADIMAGEFORMAT = unchecked((int)((int)-2147024885)), // COR_E_BADIMAGEFORMAT

            COR_E_TYPEUNLOADED = unchecked((int)((int)-2146234349)),
            COR_E_CANNOTUNLOADAPPDOMAIN = unchecked((int)((int)-2146234347)),
            COR_E_COMEMULATE = unchecked((int)((int)-2146233035)), // COR_E_COMEMULATE
            COR_E_CONTEXTMARSHAL = unchecked((int)((int)-2146233084)),
            COR_E_DATAMISALIGNED = unchecked((int)((int)-2146233023)),
            COR_E_TIMEOUT = unchecked((int)((int)-2146233083)),
            COR_E_CUSTOMATTRIBUTEFORMAT = unchecked((int)((int)-2146232827)), // COR_E_CUSTOMATTRIBUTEFORMAT

            COR_E_DIVIDEBYZERO = unchecked((int)((int)-2147352558)),
            COR_E_DUPLICATEWAITOBJECT = unchecked((int)((int)-2146233047)), // COR_E_DUPLICATEWAITOBJECT

            COR_E_EXCEPTION = unchecked((int)((int)-2146233088)),
            COR_E_EXECUTIONENGINE = unchecked((int)((int)-2146233082)),
            COR_E_FIELDACCESS = unchecked((int)((int)-2146233081)), // COR_E_FIELDACCESS
            COR_E_FORMAT = unchecked((int)((int)-2146233033)),
            COR_E_INDEXOUTOFRANGE = unchecked((int)((int)-2146233080)),
            COR_E_INSUFFICIENTMEMORY = unchecked((int)((int)-2146233027)),
            COR_E_INSUFFICIENTEXECUTIONSTACK = unchecked((int)((int)-2146232968)),
            COR_E_INVALIDCAST = unchecked((int)((int)-2147467262)), // COR_E_INVALIDCAST
            COR_E_INVALIDCOMOBJECT = unchecked((int)((int)-2146233049)),
            COR_E_INVALIDFILTERCRITERIA = unchecked((int)((int)-2146232831)),
            COR_E_INVALIDOLEVARIANTTYPE = unchecked((int)((int)-2146233039)),
            COR_E_INVALIDOPERATION = unchecked((int)((int)-2146233079)),
            COR_E_INVALIDPROGRAM = unchecked((int)((int)-2146233030)), // COR_E_INVALIDPROGRAM
            COR_E_KEYNOTFOUND = unchecked((int)((int)-2146232969)),
            COR_E_MARSHALDIRECTIVE = unchecked((int)((int)-2146233035)),

            COR_E_MEMBERACCESS = unchecked((int)((int)-2146233062)),
            COR_E_METHODACCESS = unchecked((int)((int)-2146233072)),
            COR_E_MISSINGFIELD = unchecked((int)((int)-2146233071)), // COR_E_MISSINGFIELD
            COR_E_MISSINGMANIFESTRESOURCE = unchecked((int)((int)-2146233038)),
            COR_E_MISSINGMEMBER = unchecked((int)((int)-2146233070)),
            COR_E_MISSINGMETHOD = unchecked((int)((int)-2146233069)), // COR_E_MISSINGMETHOD
            COR_E_MISSINGSATELLITEASSEMBLY = unchecked((int)((int)-2146233034)),
            COR_E_MULTICASTNOTSUPPORTED = unchecked((int)((int)-2146233068)),
            COR_E_NOTFINITENUMBER = unchecked((int)((int)-2146233048)),
            COR_E_PLATFORMNOTSUPPORTED = unchecked((int)((int)-2146233031)),
            COR_E_NOTSUPPORTED = unchecked((int)((int)-2146233067)), // COR_E_NOTSUPPORTED
            COR_E_NULLREFERENCE = unchecked((int)((int)-2147467261)), // E_POINTER
            COR_E_OBJECTDISPOSED = unchecked((int)((int)-2146232798)),
            COR_E_OPERATIONCANCELED = unchecked((int)((int)-2146233029)),

            COR_E_OUTOFMEMORY = unchecked((int)((int)-2147024882)), // E_OUTOFMEMORY

            COR_E_OVERFLOW = unchecked((int)((int)-2146233066)), // COR_E_OVERFLOW
            COR_E_RANK = unchecked((int)((int)-2146233065)), // COR_E_RANK
            COR_E_REFLECTIONTYPELOAD = unchecked((int)((int)-2146232830)),
            COR_E_RUNTIMEWRAPPED = unchecked((int)((int)-2146233026)),
            COR_E_SAFEARRAYRANKMISMATCH = unchecked((int)((int)-2146233032)),
            COR_E_SAFEARRAYTYPEMISMATCH = unchecked((int)((int)-2146233037)),
            COR_E_SAFEHANDLEMISSINGATTRIBUTE = unchecked((int)((int)-2146232797)),
            COR_E_SECURITY = unchecked((int)((int)-2146233078)),
            COR_E_SERIALIZATION = unchecked((int)((int)-2146233076)),

            COR_E_SEMAPHOREFULL = unchecked((int)((int)-2146233045)),
            COR_E_WAITHANDLECANNOTBEOPENED = unchecked((int)((int)-2146233044)),
            COR_E_ABANDONEDMUTEX = unchecked((int)((int)-2146233043)),

            COR_E_STACKOVERFLOW = unchecked((int)((int)-2147023895)), // COR_E_STACKOVERFLOW
            COR_E_SYNCHRONIZATIONLOCK = unchecked((int)((int)-2146233064)), // COR_E_SYNCHRONIZATIONLOCK
            COR_E_SYSTEM = unchecked((int)((int)-2146233087)), // COR_E_SYSTEM
            COR_E_TARGET = unchecked((int)((int)-2146232829)), // COR_E_TARGET
            COR_E_TARGETINVOCATION = unchecked((int)((int)-2146232828)), // COR_E_TARGETINVOCATION
            COR_E_TARGETPARAMCOUNT = unchecked((int)((int)-2147352562)), // COR_E_TARGETPARAMCOUNT
            COR_E_THREADABORTED = unchecked((int)((int)-2146233040)), // COR_E_THREADABORTED
            COR_E_THREADINTERRUPTED = unchecked((int)((int)-2146233063)),
            COR_E_THREADSTATE = unchecked((int)((int)-2146233056)),
            COR_E_THREADSTOP = unchecked((int)((int)-2146233055)),
            COR_E_THREADSTART = unchecked((int)((int)-2146233051)),

            COR_E_TYPEACCESS = unchecked((int)((int)-2146233021)),
            COR_E_TYPEINITIALIZATION = unchecked((int)((int)-2146233036)),
            COR_E_TYPELOAD = unchecked((int)((int)-2146233054)), // COR_E_TYPELOAD

            COR_E_ENTRYPOINTNOTFOUND = unchecked((int)((int)-2146233053)),

            COR_E_DLLNOTFOUND = unchecked((int)((int)-2146233052)),
            COR_E_UNAUTHORIZEDACCESS = unchecked((int)((int)-2147024891)), // E_ACCESSDENIED
            COR_E_UNSUPPORTEDFORMAT = unchecked((int)((int)-2146233053)),
            COR_E_VERIFICATION = unchecked((int)((int)-2146233075)),
            COR_E_HOSTPROTECTION = unchecked((int)((int)-2146232768)),
            CORSEC_E_MIN_GRANT_FAIL = unchecked((int)((int)-2146233321)),
            CORSEC_E_NO_EXEC_PERM = unchecked((int)((int)-2146233320)),
            CORSEC_E_POLICY_EXCEPTION = unchecked((int)((int)-2146233322)),
            CORSEC_E_XMLSYNTAX = unchecked((int)((int)-2146233320)),
            NTE_FAIL = unchecked((int)((int)-2146893792)),
            CORSEC_E_CRYPTO = unchecked((int)((int)-2146233296)),
            CORSEC_E_CRYPTO_UNEX_OPER = unchecked((int)((int)-2146233295)),
            DISP_E_OVERFLOW = unchecked((int)((int)-2147352566)),

            FUSION_E_REF_DEF_MISMATCH = unchecked((int)((int)-2146234304)),
            FUSION_E_INVALID_NAME = unchecked((int)((int)-2146234297)),
            TYPE_E_TYPEMISMATCH = unchecked((int)((int)-2147316576)),

            COR_E_ENDOFSTREAM = unchecked((int)((int)-2147024858)),
            COR_E_FILELOAD = unchecked((int)((int)-2146232799)),

            COR_E_FILENOTFOUND = unchecked((int)((int)-2147024894)),
            COR_E_DIRECTORYNOTFOUND = unchecked((int)((int)-2147024893)),
            COR_E_PATHTOOLONG = unchecked((int)((int)-2147024690)),

            COR_E_FILEEXISTS = unchecked((int)((int)-2147024816)),
            COR_E_CANNOTACCESSBECAUSEBYANOTHER = unchecked((int)((int)-2147024864)), // COR_E_CANNOTACCESSBECAUSEBYANOTHER
            COR_E_IO = unchecked((int)((int)-2146232800)),
            // 錯誤的旗標 Hresult 如果為負值代表錯誤
            HRESULT_ERROR = unchecked((int)((int)-1)),

            // 非來發於Winodows  COM 或者 windows機制的回傳失敗
            OTHER_ERROR = unchecked((int)((int)-1610612736)),


            // ---- Socket 部分 ------

            SOCKET_FALG = unchecked((int)((int)0x21000000)),  // the SOCKET_FLAG / C_FlagSeverityError.
            SOCKET = ((int)-1593835520), // 0xA1000000
            SocketError = ((int)-1593769985), // 0xA100FFFF

            /// <summary>
            /// The overlapped operation was aborted due to a closure of Socket.
            /// </summary>
            OperationAborted = unchecked((int)((int)-1593834525)), // 0xA10003E3

            /// <summary>
            /// Overlapped I/O event is not in a signaled state.
            /// </summary>
            IOPending = unchecked((int)((int)-1593834523)), // 0xA10003E5

            /// <summary>
            /// The (blocking) call was canceled via Close().
            /// </summary>
            Interrupted = unchecked((int)((int)-1593825516)), // 0xA1002714

            /// <summary>
            /// An attempt was made to access a Socket in a way that is forbidden by its access permissions.
            /// </summary>
            AccessDenied = unchecked((int)((int)-1593825507)), // 0xA100271D

            /// <summary>
            /// An invalid address was detected by the underlying operating service.
            /// </summary>
            Fault = unchecked((int)((int)-1593825506)), // 0xA100271E

            /// <summary>
            /// An invalid argument was supplied to a Socket member.
            /// </summary>
            InvalidArgument = unchecked((int)((int)-1593825498)), // 0xA1002726

            /// <summary>
            /// The application has sufficient open sockets in the underlying service provider.
            /// </summary>
            TooManyOpenSockets = unchecked((int)((int)-1593825496)), // 0xA1002728

            /// <summary>
            /// An operation on a nonblocking socket cannot be completed immediately.
            /// </summary>
            WouldBlock = unchecked((int)((int)-1593825485)), // 0xA1002733

            /// <summary>
            /// A blocking operation is currently executing.
            /// </summary>
            InProgress = unchecked((int)((int)-1593825484)), // 0xA1002734

            /// <summary>
            /// The nonblocking Socket already has an operation in progress.
            /// </summary>
            AlreadyInProgress = unchecked((int)((int)-1593825483)), // 0xA1002735

            /// <summary>
            /// A Socket operation was attempted on a non-socket.
            /// </summary>
            NotSocket = unchecked((int)((int)-1593825482)), // 0xA1002736

            /// <summary>
            /// A required address was omitted from an operation on a Socket.
            /// </summary>
            DestinationAddressRequired = unchecked((int)((int)-1593825481)), // 0xA1002737

            /// <summary>
            /// The datagram is too long.
            /// </summary>
            MessageSize = unchecked((int)((int)-1593825480)), // 0xA1002738

            /// <summary>
            /// The protocol type is incorrect for this Socket.
            /// </summary>
            ProtocolType = unchecked((int)((int)-1593825479)), // 0xA1002739

            /// <summary>
            /// An unknown, invalid or unsupported option or level was used with a Socket.
            /// </summary>
            ProtocolOption = unchecked((int)((int)-1593825478)), // 0xA100273A

            /// <summary>
            /// The protocol is not implemented or has not been configured.
            /// </summary>
            ProtocolNotSupported = unchecked((int)((int)-1593825477)), // 0xA100273B

            /// <summary>
            /// The support for the specified socket type does not exist in this address family.
            /// </summary>
            SocketNotSupported = unchecked((int)((int)-1593825476)), // 0xA100273C

            /// <summary>
            /// The attempted operation is not supported for the type of object referenced.
            /// </summary>
            OperationNotSupported = unchecked((int)((int)-1593825475)), // 0xA100273D

            /// <summary>
            /// The protocol family is not implemented or has not been configured.
            /// </summary>
            ProtocolFamilyNotSupported = unchecked((int)((int)-1593825474)), // 0xA100273E

            /// <summary>
            /// The address family specified is not supported.
            /// </summary>
            AddressFamilyNotSupported = unchecked((int)((int)-1593825473)), // 0xA100273F

            /// <summary>
            /// The network address is in use.
            /// </summary>
            AddressAlreadyInUse = unchecked((int)((int)-1593825472)), // 0xA1002740

            /// <summary>
            /// The network address is not available.
            /// </summary>
            AddressNotAvailable = unchecked((int)((int)-1593825471)), // 0xA1002741

            /// <summary>
            /// A Socket operation encountered a dead network.
            /// </summary>
            NetworkDown = unchecked((int)((int)-1593825470)), // 0xA1002742

            NetworkUnreachable = unchecked((int)((int)-1593825469)), // 0xA1002743

            NetworkReset = unchecked((int)((int)-1593825468)), // 0xA1002744

            ConnectionAborted = unchecked((int)((int)-1593825467)), // 0xA1002745

            ConnectionReset = unchecked((int)((int)-1593825466)), // 0xA1002746

            NoBufferSpaceAvailable = unchecked((int)((int)-1593825465)), // 0xA1002747

            /// <summary>
            /// The application tried to make a connect request on an already connected socket.
            /// </summary>
            IsConnected = unchecked((int)((int)-1593825464)), // 0xA1002748

            /// <summary>
            /// A request to send or receive data was disallowed because the Socket is not connected and (when sending on a datagram socket using Send#) no address was supplied.
            /// </summary>
            NotConnected = unchecked((int)((int)-1593825463)), // 0xA1002749

            /// <summary>
            /// A request to send or receive data was disallowed because the Socket has already been shut down in that direction with a previous Shutdown# call.
            /// </summary>
            Shutdown = unchecked((int)((int)-1593825462)), // 0xA100274A

            /// <summary>
            /// A Socket operation failed to complete because the connected party did not properly respond after a period of time.
            /// </summary>
            SocketTimedOut = unchecked((int)((int)-1593825460)), // 0xA100274C

            /// <summary>
            /// No connection could be made because the target machine actively refused it.
            /// </summary>
            ConnectionRefused = unchecked((int)((int)-1593825459)), // 0xA100274D

            HostDown = unchecked((int)((int)-1593825456)), // 0xA1002750

            /// <summary>
            /// The host is unreachable.
            /// </summary>
            HostUnreachable = unchecked((int)((int)-1593825455)), // 0xA1002751

            /// <summary>
            /// Too many processes are using the underlying service provider.
            /// </summary>
            ProcessLimit = unchecked((int)((int)-1593825453)), // 0xA1002753

            /// <summary>
            /// The underlying network subsystem is not ready for network communication.
            /// </summary>
            SystemNotReady = unchecked((int)((int)-1593825429)), // 0xA100276B

            /// <summary>
            /// The version of the underlying network subsystem is out of range.
            /// </summary>
            VersionNotSupported = unchecked((int)((int)-1593825428)), // 0xA100276C
            /// <summary>
            /// The underlying network subsystem has not been initialized.
            /// </summary>
            NotInitialized = unchecked((int)((int)-1593825427)), // 0xA100276D

            Disconnecting = unchecked((int)((int)-1593825419)), // 0xA1002775
            /// <summary>
            /// The specified class was not found.
            /// </summary>
            TypeNotFound = unchecked((int)((int)-1593825411)), // 0xA100277D

            HostNotFound = unchecked((int)((int)-1593824519)), // 0xA1002AF9

            TryAgain = unchecked((int)((int)-1593824518)), // 0xA1002AFA

            NoRecovery = unchecked((int)((int)-1593824517)), // 0xA1002AFB

            NoData = unchecked((int)((int)-1593824516)), // 0xA1002AFC
            /// <summary>
            /// XTo2Utility的自訂錯誤代碼
            /// </summary>
            CHECK_FILE_FLAG = unchecked((int)((int)0x21000000)),
            CHECK_FILE = unchecked((int)((int)-1593835520)),

            CheckFileRef = unchecked((int)((int)CHECK_FILE | 0x0001)), // 自定義的錯誤代碼.

            SUCCESS = unchecked((int)((int)0x0)), // Success 表示成功

        }

        #region CFileCodeMessage

        /// <summary>
        /// 包含錯誤碼及其他訊息
        /// </summary>
        public sealed class CFileCodeMessage
        {
            public CFileCode.EFileCode FileCode { get; set; } = CFileCode.EFileCode.SuccessNoChanged;

            public System.Net.Sockets.SocketError SocketError
            {
                get { return CFileCode.FileCodeToSocketError(FileCode); }
            }

            public string InternalErrorMessage { get; set; }

            public CFileCodeMessage()
            {
            }

            public CFileCodeMessage(CFileCode.EFileCode fileCode, string message = null)
            {
                SetFileCode(fileCode, message);
            }

            public CFileCodeMessage(System.Net.Sockets.SocketError error, string message = null)
            {
                SetFileCode(error, message);
            }

            public CFileCodeMessage(int hResult, string message = null)
            {
                SetFileCode(hResult, message);
            }

            public CFileCodeMessage(CFileCode.EHResults hResult, string message = null)
            {
                SetFileCode(hResult, message);
            }

            public void SetFileCode(CFileCode.EFileCode fileCode, string message = null)
            {
                InternalErrorMessage = message;
                FileCode = fileCode;
            }


            public void SetFileCode(CFileCode.CFileCodeMessage message)
            {
                InternalErrorMessage = message.InternalErrorMessage;
                FileCode = message.FileCode;
            }

            public void SetFileCode(int hResult, string message = null)
            {
                InternalErrorMessage = message;
                FileCode = (CFileCode.EFileCode)hResult;
            }


            public void SetFileCode(CFileCode.EHResults hResult, string message = null)
            {
                InternalErrorMessage = message;
                FileCode = (CFileCode.EFileCode)hResult;
            }

            public void SetFileCode(System.Net.Sockets.SocketError error, string message = null)
            {
                InternalErrorMessage = message;

                if (error == System.Net.Sockets.SocketError.Success)
                    FileCode = CFileCode.EFileCode.SuccessNoChanged;
                else
                    FileCode = (CFileCode.EFileCode)((ushort)error | (int)CFileCode.EFileCode.Socket);

            }

            public string GetErrorMessage()
            {
                if (!string.IsNullOrEmpty(InternalErrorMessage))
                    return InternalErrorMessage;
                return CFileCode.GetFileCodeMessage(FileCode);
            }

            public bool IsHResultError()
            {
                return (int)FileCode <= (int)CFileCode.EFileCode.HResultError;
            }


            public bool IsSocketErrorOrCancel()
            {
                return this.IsSocketError() || this.FileCode == CFileCode.EFileCode.OperationCanceled;
            }

            public bool IsSocketError()
            {
                return (this.FileCode & CFileCode.EFileCode.SocketFlag) == CFileCode.EFileCode.SocketFlag;
            }

            public bool IsCheckFileError()
            {
                return (this.FileCode & CFileCode.EFileCode.SocketFlag) == CFileCode.EFileCode.SocketFlag;
            }


            public void ThrowIfHResultError()
            {
                if (IsHResultError())
                    throw new CFileCode.CFileCodeException(this);
            }


            public void ThrowIfSocketError()
            {
                if (IsSocketError())
                    throw new CFileCode.CFileCodeException(this);
            }

            public void ThrowIfSocketErrorOrCancel()
            {
                if (IsSocketErrorOrCancel())
                    throw new CFileCode.CFileCodeException(this);
            }

            public override string ToString()
            {
                return GetErrorMessage();
            }

        }

        #endregion

        #region CFileCodeMessages 包含CFileCodeMessage及多則文字訊息

        /// <summary>
        /// 包含<see cref="CFileCode.CFileCodeMessage"/>及多則文字訊息
        /// </summary>
        public sealed class CFileCodeMessages
        {
            public CFileCodeMessage Code { get; set; }

            public System.Collections.Generic.List<string> Messages { get; set; }

            public CFileCodeMessages()
            {
                Code = new CFileCodeMessage();
                Messages = new System.Collections.Generic.List<string>();
            }


            public CFileCodeMessages(CFileCode.EFileCode code, string codeMessage = null)
            {
                Code = new CFileCodeMessage(code, codeMessage);
                Messages = new System.Collections.Generic.List<string>();
            }


            public CFileCodeMessages(CFileCode.EFileCode code, System.Collections.Generic.List<string> messages)
            {
                Code = new CFileCodeMessage(code, (string)null);
                Messages = messages == null ? new System.Collections.Generic.List<string>() : messages;
            }


            public CFileCodeMessages(CFileCodeMessage code, params string[] messages)
            {
                Code = code;
                Messages = new System.Collections.Generic.List<string>(messages);
            }


            public CFileCodeMessages(CFileCodeMessage code, System.Collections.Generic.List<string> messages)
            {
                Code = code;
                Messages = messages == null ? new System.Collections.Generic.List<string>() : messages;
            }

            public void ThrowIfSocketErrorOrCancel()
            {
                if (Code.IsSocketErrorOrCancel())
                    throw new CFileCodeMessagesException(this);
            }


            public void ThrowIfHResult()
            {
                if (Code.IsHResultError())
                    throw new CFileCodeMessagesException(this);
            }

        }

        #endregion

        #region CFileCodeException

        /// <summary>
        /// 當作錯誤訊息
        /// </summary>
        public class CFileCodeException : Exception
        {
            /// <summary>
            /// 錯誤碼
            /// </summary>
            public CFileCode.EFileCode Code
            {
                get => (CFileCode.EFileCode)base.HResult;
            }

            public CFileCodeException(CFileCode.CFileCodeMessage message)
                : base(message.GetErrorMessage())
            {
                base.HResult = (int)message.FileCode;
            }


            public CFileCodeException(CFileCode.EFileCode code)
    : base(code.GetFileCodeMessage())
            {
                base.HResult = (int)code;
            }


            public CFileCodeException(CFileCode.EFileCode code, string message)
                : base(message)
            {
                base.HResult = (int)code;
            }
        }

        #endregion

        #region CFileCodeMessagesException


        public class CFileCodeMessagesException : Exception
        {

            /// <summary>
            /// 錯誤碼列表
            /// </summary>
            public CFileCodeMessages Messages { get; }

            public CFileCodeMessagesException(CFileCodeMessages messages)
            {
                Messages = messages;
            }

            public override string Message
            {
                get
                {
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.Append(Messages.Code.GetErrorMessage());


                    var list = this.Messages.Messages;
                    var count = list.Count;
                    if (count > 0)
                    {
                        builder.Append(":\n");
                        var isAppendNewRow = false;
                        for (int i = 0; i < count; i++)
                        {
                            if (isAppendNewRow)
                                builder.AppendLine();
                            else
                                isAppendNewRow = true;

                            builder.Append(list[i]);
                        }



                    }


                    return builder.ToString();
                }
            }

        }

        #endregion

        #region CFileCodeFileAction 對檔案資訊的一些行為


        /// <summary>
        /// 對檔案資訊的一些行為
        /// </summary>
        [System.Flags]
        public enum CheckFileAction : int
        {

            None = 0,

            /// <summary>
            /// 檢查檔案參考，要求上層程式給檔案參考讓我們檢查版本，避免讀到一些舊檔
            /// </summary>
            CheckFileRef = 1,

        }

        #endregion



    } // end CFileCode


}
