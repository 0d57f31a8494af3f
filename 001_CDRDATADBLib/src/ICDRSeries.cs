/*
 * Wraps a dual COM interface for a series that sits between study and image. GetStudy returns a
 * CDRStudy, while CreateImage and CreateViewSet return CDRImage and CDRViewSet objects. Like the
 * patient and study interfaces, it also adds new records, updates, copies, compares and clears.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("E38632A5-BEC0-499A-9CB5-37B3EC6C7404")]
    public interface ICDRSeries
    {
        /// <summary>
        /// GetStudy here and ICDRStudy.CreateSeries link series and study in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x3f2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CDRStudy GetStudy();
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [DispId(0x44c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddNew();
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44d)]
        bool Update();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x458), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CDRImage CreateImage();
        /// <summary>
        /// CopyFrom and IsSameAs take a CDRSeries, passed as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45a)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] CDRSeries pSeries);
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45b)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] CDRSeries pSeries);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45c)]
        void Clear();
        /// <summary>
        /// CreateViewSet comes last. On a dual interface the declaration order sets the vtable
        /// slots, so any new member belongs after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45d)]
        CDRViewSet CreateViewSet();
    }
}
