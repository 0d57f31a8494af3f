/*
 * Wraps a dual COM interface for a patient record that can be added, updated, compared, copied and
 * cleared. CreateStudy returns a CDRStudy, and ICDRStudy declares GetPatient for the way back, so
 * the two interfaces link patient and study in both directions.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4484E2D5-BC91-4C57-844A-9B2ACC2E7AA1"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICDRPatient
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44c)]
        bool AddNew();
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44d)]
        bool Update();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x458)]
        CDRStudy CreateStudy();
        /// <summary>
        /// CopyFrom and IsSameAs take the CDRPatient type rather than ICDRPatient. Both pass it
        /// across COM as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45a)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] CDRPatient pPatient);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45b)]
        bool IsSameAs([MarshalAs(UnmanagedType.Interface), In] CDRPatient pPatient);
        [DispId(0x45c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
    }
}
