/*
 * Declares the WinHTTP proxy-lookup API for P/Invoke: three sequential Unicode-marshaled structs,
 * the flag and error constants they use, and four imported functions. The usual order of calls is
 * to open a session with WinHttpOpen, pass its handle and a filled WINHTTP_AUTOPROXY_OPTIONS to
 * WinHttpGetProxyForUrl so it writes a WINHTTP_PROXY_INFO, then release the handle with
 * WinHttpCloseHandle. WinHttpGetIEProxyConfigForCurrentUser reads the user's settings without a
 * session.
 */
namespace Fenvato.Communications.Hosts
{
    using System;
    using System.Runtime.InteropServices;

    // From: Windows HTTP Services API (http://msdn2.microsoft.com/en-us/library/aa384093.aspx)
    internal class NativeMethods
    {
        /// <summary>
        /// The private constructor stops instances from being made; every member is a constant, a
        /// nested struct or a static extern.
        /// </summary>
        private NativeMethods()
        {
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_PROXY_INFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int              dwAccessType;
            /// <summary>
            /// WinHTTP allocates these strings, so they stay IntPtr for the caller to read with
            /// Marshal.PtrToStringUni and then free.
            /// </summary>
            public IntPtr           lpszProxy;
            public IntPtr           lpszProxyBypass;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_CURRENT_USER_IE_PROXY_CONFIG
        {
            /// <summary>
            /// UnmanagedType.Bool marshals as the 4-byte Win32 BOOL, which keeps the pointer fields
            /// after it at the native offsets.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool             fAutoDetect;
            public IntPtr           lpszAutoConfigUrl;
            public IntPtr           lpszProxy;
            public IntPtr           lpszProxyBypass;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_AUTOPROXY_OPTIONS {
            [MarshalAs(UnmanagedType.U4)]
            public uint             dwFlags;
            [MarshalAs(UnmanagedType.U4)]
            public uint             dwAutoDetectFlags;
            /// <summary>
            /// Marshaled as an input wide string; WinHTTP reads it only when dwFlags includes
            /// WINHTTP_AUTOPROXY_CONFIG_URL.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string           lpszAutoConfigUrl;
            public IntPtr           lpvReserved;
            [MarshalAs(UnmanagedType.U4)]
            public uint             dwReserved;
            [MarshalAs(UnmanagedType.Bool)]
            public bool             fAutoLoginIfChallenged;
        }

        /// <summary>
        /// These bits are ORed into dwFlags, so 0x1 | 0x2 = 0x3 asks for auto-detection and a
        /// configuration URL together.
        /// </summary>
        public const uint   WINHTTP_AUTOPROXY_AUTO_DETECT = 0x00000001;
        public const uint   WINHTTP_AUTOPROXY_CONFIG_URL = 0x00000002;

        /// <summary>
        /// These bits go in dwAutoDetectFlags; DHCP | DNS_A = 0x3 tries both discovery methods.
        /// </summary>
        public const uint   WINHTTP_AUTO_DETECT_TYPE_DHCP = 0x00000001;
        public const uint   WINHTTP_AUTO_DETECT_TYPE_DNS_A = 0x00000002;

        /// <summary>
        /// These are access types for WinHttpOpen, whose accessType parameter is uint, so callers
        /// must cast these int values.
        /// </summary>
        public const int    WINHTTP_ACCESS_TYPE_DEFAULT_PROXY = 0;
        public const int    WINHTTP_ACCESS_TYPE_NO_PROXY = 1;
        public const int    WINHTTP_ACCESS_TYPE_NAMED_PROXY = 3;

        // Return codes
        public const int    ERROR_WINHTTP_AUTODETECTION_FAILED = 12180;
        public const int    ERROR_WINHTTP_AUTO_PROXY_SERVICE_ERROR = 12178;
        public const int    ERROR_WINHTTP_BAD_AUTO_PROXY_SCRIPT = 12166;
        public const int    ERROR_WINHTTP_INCORRECT_HANDLE_TYPE = 12018;
        public const int    ERROR_WINHTTP_INTERNAL_ERROR = 12004;
        public const int    ERROR_WINHTTP_LOGIN_FAILURE = 12015;
        public const int    ERROR_WINHTTP_OPERATION_CANCELLED = 12017;
        public const int    ERROR_WINHTTP_UNABLE_TO_DOWNLOAD_SCRIPT = 12167;
        public const int    ERROR_WINHTTP_UNRECOGNIZED_SCHEME = 12006;
        public const int    ERROR_NOT_ENOUGH_MEMORY = 8;

        [DllImport("Winhttp.dll", EntryPoint = "WinHttpOpen", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr WinHttpOpen(
                    [In] string userAgent, [In] uint accessType, [In] string proxyServer, [In] string proxyBypass, [In] uint flags);

        /// <summary>
        /// The int result is a Win32 BOOL: zero means failure, and because SetLastError is true,
        /// Marshal.GetLastWin32Error then returns one of the codes above.
        /// </summary>
        [DllImport("Winhttp.dll", EntryPoint = "WinHttpGetProxyForUrl", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WinHttpGetProxyForUrl(
                    [In] IntPtr session, [In] string url, [In, Out] ref WINHTTP_AUTOPROXY_OPTIONS autoProxyOptions, 
                    [In, Out] ref WINHTTP_PROXY_INFO proxyInfo);

        [DllImport("Winhttp.dll", EntryPoint = "WinHttpCloseHandle", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WinHttpCloseHandle(IntPtr hInternet);

        [DllImport("Winhttp.dll", EntryPoint = "WinHttpGetIEProxyConfigForCurrentUser", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WinHttpGetIEProxyConfigForCurrentUser(ref WINHTTP_CURRENT_USER_IE_PROXY_CONFIG ieProxyOptions);
    } // NativeMethods
}
