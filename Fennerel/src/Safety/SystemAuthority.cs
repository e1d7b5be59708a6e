using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Fennerel.Safety {
    /// <summary>
    /// 提供提升程序权限的功能。
    /// </summary>
    public static class SystemAuthority {
        /// <summary>
        /// 程序没有写入其启动目录的权限时，以管理员身份用同一参数重新启动程序。
        /// </summary>
        /// <param name="args">传给新进程的参数。</param>
        /// <returns>已启动新进程（当前进程应退出）时为 true；已有权限时为 false。</returns>
        public static bool PromotionAuthority( string args ) {
            try {
                // A random name cannot clash with a real file. CreateNew fails on an existing file
                // rather than overwriting it, and DeleteOnClose removes the probe when it is
                // disposed.
                string probe = Path.Combine( Application.StartupPath, Path.GetRandomFileName() );
                using ( new FileStream( probe, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose ) ) {
                }
                // Only a denied write leads to a restart. Other I/O errors leave the method.
                return false;
            } catch ( UnauthorizedAccessException ) {
            }

            // 只有 Windows 能以管理员身份（runas）重新启动；别处重启也得不到权限，只会反复重启。
            if ( Environment.OSVersion.Platform != PlatformID.Win32NT ) {
                return false;
            }

            ProcessStartInfo info = new ProcessStartInfo( Application.ExecutablePath );
            if ( !String.IsNullOrEmpty( args ) ) {
                // The quotes keep an argument with spaces as a single argument in the new process.
                info.Arguments = "\"" + args + "\"";
            }
            // Verb is honoured only through the shell, so UseShellExecute must be true for runas.
            info.UseShellExecute = true;
            info.Verb = "runas";
            Process.Start( info );

            // Returns as soon as the new process has started, without waiting for it.
            return true;
        }
    }
}
