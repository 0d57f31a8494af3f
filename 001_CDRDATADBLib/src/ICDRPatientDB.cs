/*
 * Binds a hidden, restricted, IDispatch-only COM interface for stored patient records. It can read
 * a record by number, get the patient root path, delete, purge, and report whether a record is
 * deleted.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F952CF50-00F7-11D5-819E-00B0D0403E92"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FHidden)]
    public interface ICDRPatientDB
    {
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Read([In] int RecordNumber);
        /// <summary>
        /// The root path comes back as a BSTR, which the marshaler converts to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetPatientRootPath();
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Delete([In] bool bDeleteFlag, [In] bool bRecurse);
        /// <summary>
        /// bDeleteImages is an int that defaults to 1, so leaving it out passes 1. Any other
        /// integer is sent unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Purge([In] int bDeleteImages = 1);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsDeleted();
    }
}
