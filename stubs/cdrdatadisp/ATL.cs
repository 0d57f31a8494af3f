// Stands in for ATL's CComBSTR (a BSTR pointer), ATLSTRINGRESOURCEIMAGE (a string resource entry:
// a 16-bit length, then the characters) and AtlGetStringResourceImage, which finds a string in the
// module's string table.
using System;
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct CComBSTR
    {
        public char* m_str;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct ATLSTRINGRESOURCEIMAGE
    {
        public ushort nLength;
        public char achString;
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// Find string nID in the module's string table, or null when it is missing or empty
    /// </summary>
    internal static ATL.ATLSTRINGRESOURCEIMAGE* AtlGetStringResourceImage(uint nID)
    {
        // Strings are stored sixteen to a block; block n + 1 holds ids 16n to 16n + 15
        IntPtr hInst = Marshal.GetHINSTANCE(typeof(Module1).Module);
        IntPtr hRsrc = Module1.FindResourceW(hInst, new IntPtr((nID >> 4) + 1), new IntPtr(6));  // RT_STRING
        if (hRsrc == IntPtr.Zero)
        {
            return null;
        }
        byte* image = (byte*)Module1.LockResource(Module1.LoadResource(hInst, hRsrc));
        if (image == null)
        {
            return null;
        }
        byte* imageEnd = image + Module1.SizeofResource(hInst, hRsrc);

        // Each entry is its 16-bit length followed by that many characters
        for (uint index = nID & 0xf; index > 0 && image < imageEnd; index--)
        {
            image += 2 + *(ushort*)image * 2;
        }
        if (image >= imageEnd || *(ushort*)image == 0)
        {
            return null;
        }
        return (ATL.ATLSTRINGRESOURCEIMAGE*)image;
    }

    [DllImport("kernel32.dll")]
    private static extern IntPtr FindResourceW(IntPtr hModule, IntPtr lpName, IntPtr lpType);

    [DllImport("kernel32.dll")]
    private static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

    [DllImport("kernel32.dll")]
    private static extern IntPtr LockResource(IntPtr hResData);

    [DllImport("kernel32.dll")]
    private static extern uint SizeofResource(IntPtr hModule, IntPtr hResInfo);
}
