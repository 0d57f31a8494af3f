/*
 * Binds a hidden, restricted, IDispatch-only COM interface for series records. It can read a
 * record by number, delete with a recurse flag, purge, and report whether a record is deleted,
 * each answering with a VARIANT_BOOL.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("366ACCE1-00F9-11D5-819E-00B0D0403E92"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FHidden)]
    public interface ICDRSeriesDB
    {
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Read([In] int RecordNumber);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Delete([In] bool bDeleteFlag, [In] bool bRecurse);
        /// <summary>
        /// bDeleteImages defaults to 1 when omitted. Because it is an int, any integer value
        /// reaches the COM side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Purge([In] int bDeleteImages = 1);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsDeleted();
    }
}
