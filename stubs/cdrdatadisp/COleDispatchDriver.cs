// Stands in for MFC's COleDispatchDriver (32-bit layout: the IDispatch pointer, then whether the
// driver releases it), its copy constructor (Module1.CopyDispatchDriver) and ReleaseDispatch, and
// for the type-library wrapper class cdrdata_disp::ICDRNoteList derived from it.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct COleDispatchDriver
{
    public int m_lpDispatch;
    public int m_bAutoRelease;
}

namespace cdrdata_disp
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ICDRNoteList
    {
    }
}

unsafe internal partial class Module1
{
    /// <summary>
    /// Copy a dispatch driver: share the source's IDispatch and own a reference to it
    /// </summary>
    internal static void CopyDispatchDriver(COleDispatchDriver* driver, COleDispatchDriver* source)
    {
        driver->m_lpDispatch = source->m_lpDispatch;
        if (driver->m_lpDispatch != 0)
        {
            Marshal.AddRef(new IntPtr(driver->m_lpDispatch));
        }
        driver->m_bAutoRelease = 1;
    }

    /// <summary>
    /// Release the IDispatch if the driver owns it, and detach it
    /// </summary>
    internal static void ReleaseDispatch(COleDispatchDriver* driver)
    {
        if (driver->m_lpDispatch != 0)
        {
            if (driver->m_bAutoRelease != 0)
            {
                Marshal.Release(new IntPtr(driver->m_lpDispatch));
            }
            driver->m_lpDispatch = 0;
        }
    }
}
