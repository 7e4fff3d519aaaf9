/*
 * Locates and loads the native kernel library, then reads a machine identifier from it. Initialize
 * must run before GetMachineId. It stores the library location in _libsPath and registers
 * ImportResolver, which the runtime calls to resolve the "ltkrn" import behind
 * L_IntGetMachineInfo. If no path is given, DefaultLibPath builds one by searching parent folders
 * for a Bin directory. IsOSPlatform queries the OS through reflection, so it returns false instead
 * of failing where that API is absent.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DalbeTro
{
    internal static class Platform
    {
        /// <summary>
        /// Set by Initialize. On Windows and Linux this is a directory, but on macOS it is the
        /// framework binary path, which ImportResolver loads as given.
        /// </summary>
        private static string _libsPath;

        [DllImport("ltkrn", CharSet = CharSet.Auto)]
        public static extern unsafe int L_IntGetMachineInfo(void** buffer, uint* bufferLength, int flags);

        /// <summary>
        /// Copies len bytes out of native memory, decodes them as UTF-8 and removes every NUL
        /// character, so a terminator inside the length leaves no trailing '\0'. A len of zero or
        /// less yields an empty string.
        /// </summary>
        private unsafe static string PtrToStringUTF8(IntPtr ptr, int len)
        {
            byte[] buffer;

            if (len > 0)
                buffer = new byte[len];
            else
                buffer = Array.Empty<byte>();

            if (len > 0)
                Marshal.Copy(ptr, buffer, 0, len);

            string nameStr = System.Text.Encoding.UTF8.GetString(buffer, 0, len);
            if (!String.IsNullOrEmpty(nameStr))
                nameStr = nameStr.Replace("\0", "");

            return nameStr;
        }

        /// <summary>
        /// Climbs parent folders from the assembly directory and tests for "Bin" or "Bin23" only
        /// once i reaches 3, so the nearest candidate is four levels up. If nothing is found within
        /// eight levels, it returns a relative fallback.
        /// </summary>
        private static string GetLibraryPath()
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // if unable to get the path, like starting up with the dot net command line, then user need to run this app under bin folder
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }

            string appVersion = "23";
            string[] dirs = { $"Bin", $"Bin{appVersion}" };

            // go up to 8 level deep
            for (int i = 0; i < 8; i++)
            {
                path = Path.Combine(path, "..");
                if (i >= 3)
                {
                    foreach (var dir in dirs)
                    {
                        var fullPath = Path.GetFullPath(Path.Combine(path, dir));
                        if (Directory.Exists(fullPath))
                        {
                            return fullPath;
                        }
                    }
                }
            }

            return "../../../../Bin/";
        }

        /// <summary>
        /// Appends an OS- and bitness-specific suffix to the found folder. When GetLibraryPath
        /// returns an absolute path, Path.Combine drops the assembly directory in front of it.
        /// </summary>
        public static string DefaultLibPath()
        {
            string libPath = GetLibraryPath();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, libPath, (Environment.Is64BitProcess ? "CDLL/x64/" : "CDLL/Win32/"));
            // on macos, use the Xcode lib
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX) || IsOSPlatform("macOS"))
            {
                return Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, libPath, $"Xcode/Frameworks/macOS/Leadtools.framework/Versions/A/Leadtools");
            }
            else
            {
                return Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, libPath, (Environment.Is64BitProcess ? "Lib/x64/libltkrn.so" : "Lib/x86/libltkrn.so"));
            }
        }

        public static void Initialize(string libPath)
        {
            if (string.IsNullOrEmpty(libPath))
            {
                libPath = DefaultLibPath();
            }

            // Forcing exactly one trailing separator makes FileInfo.DirectoryName return the
            // folder itself, so "C:\x\y" becomes "C:\x\y\" and its DirectoryName is "C:\x\y".
            libPath = Path.TrimEndingDirectorySeparator(libPath) + Path.DirectorySeparatorChar;
            _libsPath = new FileInfo(libPath).DirectoryName;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX) || IsOSPlatform("macOS"))
            {
                _libsPath = libPath;
            }
            // SetDllImportResolver accepts only one resolver per assembly, so a second call to
            // Initialize throws InvalidOperationException.
            NativeLibrary.SetDllImportResolver(typeof(Platform).Assembly, ImportResolver);
        }

        public unsafe static string GetMachineId()
        {
            void* info;
            uint len;
            // The native call returns 1 on success, and any other value is raised as an exception
            // carrying that code.
            int rc = L_IntGetMachineInfo(&info, &len, 0x000000F0);
            if (rc != 1)
                throw new Exception($"Error Code: {rc}");

            // On Windows the buffer is read as a NUL-terminated UTF-16 string, and elsewhere as
            // exactly len UTF-8 bytes.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return new string((char*)info);
            }
            else
            {
                return PtrToStringUTF8(new IntPtr(info), (int)len);
            }
        }

        public static string LibsPath
        {
            get
            {
                return _libsPath;
            }
        }

        /// <summary>
        /// Ignores libraryName, so every DllImport in this assembly resolves to the same kernel
        /// library. A failed TryLoad returns IntPtr.Zero, which lets the runtime fall back to its
        /// default probing.
        /// </summary>
        static IntPtr ImportResolver(
            string libraryName,
            Assembly assembly,
            DllImportSearchPath? searchPath)
        {
            IntPtr libHandle = IntPtr.Zero;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                NativeLibrary.TryLoad(Path.Combine(_libsPath, "ltkrnx.dll"), out libHandle);
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX) || IsOSPlatform("macOS"))
            {
                NativeLibrary.TryLoad(_libsPath, out libHandle);
            }
            else
            {
                NativeLibrary.TryLoad(Path.Combine(_libsPath, "libltkrn.so"), out libHandle);
            }
            return libHandle;
        }

        internal static bool IsOSPlatform(string platformID)
        {
            return IsOSPlatform(new string[] { platformID });
        }

        /// <summary>
        /// Caches the reflected method after the first lookup. It returns true as soon as any ID
        /// matches, and false if the method is missing or anything throws.
        /// </summary>
        internal static bool IsOSPlatform(string[] platformIDs)
        {
            try
            {
                if (IsOSPlatformMethodInfo == null)
                {
                    IsOSPlatformMethodInfo = typeof(OperatingSystem).GetMethod("IsOSPlatform", BindingFlags.Public | BindingFlags.Static);
                    if (IsOSPlatformMethodInfo == null)
                    {
                        return false;
                    }
                }

                foreach (string platform in platformIDs)
                {
                    object result = IsOSPlatformMethodInfo.Invoke(null, new string[] { platform });
                    if (result != null && (bool)result)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        private static System.Reflection.MethodInfo IsOSPlatformMethodInfo { get; set; }
    }
}
