/*
 * Wraps a dual COM interface for a study that links up to a CDRPatient through GetPatient and down
 * to a CDRSeries through CreateSeries. It also supports add, update, copy, compare and clear.
 * Matching operations keep the same DispIds as in the patient and series interfaces, such as 0x44c
 * for AddNew.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("10F972B4-4235-4609-8B20-9A1806C02FDD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICDRStudy
    {
        /// <summary>
        /// GetPatient returns a CDRPatient as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f2)]
        CDRPatient GetPatient();
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44c)]
        bool AddNew();
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44d)]
        bool Update();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x458)]
        CDRSeries CreateSeries();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45a)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] CDRStudy pStudy);
        /// <summary>
        /// IsSameAs yields a VARIANT_BOOL, which is mapped to a managed bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [DispId(0x45b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] CDRStudy pStudy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45c)]
        void Clear();
    }
}
