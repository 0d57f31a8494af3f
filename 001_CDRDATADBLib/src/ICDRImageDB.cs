/*
 * Declares, for managed callers, a hidden and restricted COM interface over image records. Because
 * it is IDispatch-only, every call goes through IDispatch rather than a vtable. Read takes a
 * record number, and each member answers with a bool, either returned or written to a by-reference
 * argument.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("366ACCE2-00F9-11D5-819E-00B0D0403E92"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FHidden)]
    public interface ICDRImageDB
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Read([In] int RecordNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Delete([In] bool Flag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Purge([In] int bDeleteImage = 1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsArchived([MarshalAs(UnmanagedType.BStr)] out string pVolumeName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsDeleted();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DeleteImageFile();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateDBOnly(ref bool pResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddNewDBOnly(ref bool pResult);
    }
}
