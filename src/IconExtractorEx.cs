using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace beldeVan
{
    /// <summary>
    /// Asks the Windows shell for the small icon it shows for a file name or an extension such as
    /// ".docx". The file need not exist. Where the shell can't answer, as under Mono, GetIcon
    /// gives null and the caller uses its own images.
    /// </summary>
    public class IconExtractorEx
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
            ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public IconExtractorEx(string a_fileNameOrExtension)
        {
            _fileName = a_fileNameOrExtension ?? string.Empty;
        }

        /// <summary>
        /// The shell gives one small icon a file type, so index 0 is the only one served; any
        /// other index gives null.
        /// </summary>
        public Icon GetIcon(int a_index = 0)
        {
            if (a_index != 0)
            {
                return null;
            }
            try
            {
                SHFILEINFO info = new SHFILEINFO();
                SHGetFileInfo(_fileName, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info),
                    SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES);
                if (info.hIcon == IntPtr.Zero)
                {
                    return null;
                }
                // The shell's handle is released once the icon is copied into a managed one.
                Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
                DestroyIcon(info.hIcon);
                return icon;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private readonly string _fileName;
    }
}
