/*
 * Declares managed views of COM interfaces so that .NET code can call a native component: a change
 * list of items tagged with an image identifier, a query object whose methods run searches and
 * return results as dispatch objects, and a hidden interface that hands out file names. Every
 * method body is supplied by the runtime's COM bridge, so these declarations only fix the calling
 * layout. Member order, DispIds, GUIDs and marshaling attributes must match the component's type
 * library, or calls reach the wrong slot or pass malformed arguments.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Because the interface is dual, calls can go through the vtable or through IDispatch by
    /// DispId, so declaration order matters as much as the DispIds.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("AB5B3503-C573-48AA-AA65-82022BEEC885")]
    [ComImport]
    public interface ICDRChangeList : System.Collections.IEnumerable
    {
        [DispId(1001)]
        string ImageUID
        {
            // The string crosses the boundary as a BSTR in both directions.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId -4 is the standard enumerator slot. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach over the list works. Redeclaring it with new
        /// places it in this interface's own vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers reach the indexer without
        /// naming it.
        /// </summary>
        [DispId(0)]
        ICDRChangeItem this[[In] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(1002)]
        int Count
        {
            [DispId(1002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The item is passed as a raw interface pointer, not through IDispatch.
        /// </summary>
        [DispId(1120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] ICDRChangeItem pItem);

        [DispId(1121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int Index);

        [DispId(1123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Takes another list through the same interface, so any implementation of it is accepted.
        /// </summary>
        [DispId(1124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFrom([In] [MarshalAs(UnmanagedType.Interface)] ICDRChangeList ChangeList);
    }
    
    [Guid("3281EBF1-FB86-11D4-819A-00B0D0403E92")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICDRDataQuery : System.Collections.IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(1100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// An object marked Struct travels as a VARIANT. If the caller omits the argument, C#
        /// passes Type.Missing, which arrives as a missing-parameter VARIANT.
        /// </summary>
        [DispId(1101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DoQuery([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object SearchLevel);

        /// <summary>
        /// Results come back as IDispatch, so callers either late-bind or cast to a known
        /// interface.
        /// </summary>
        [DispId(1102)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetData([In] int nIndex);

        [DispId(1103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ShowDialog();

        [DispId(1104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DoRetrieval([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object SearchLevel);

        [DispId(1105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DoWorklist([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object SearchLevel);

        [DispId(1106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ShowWorklist();

        /// <summary>
        /// The patient, study and series variants take their scope object as IDispatch together
        /// with the same optional VARIANT level.
        /// </summary>
        [DispId(1107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DoQueryWithPatient([In] [MarshalAs(UnmanagedType.IDispatch)] object pPatient, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object SearchLevel);

        [DispId(1108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DoQueryWithStudy([In] [MarshalAs(UnmanagedType.IDispatch)] object pStudy, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object SearchLevel);

        [DispId(1109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DoQueryWithSeries([In] [MarshalAs(UnmanagedType.IDispatch)] object pSeries, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object SearchLevel);
    }
    
    /// <summary>
    /// Derives from IUnknown only, so it is reachable through the vtable alone. The restricted and
    /// hidden flags keep it out of late-bound and scripting use.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D5E54610-14A1-11D5-81AC-00B0D0403E92")]
    public interface ICDRDataQueryDB
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetNextFileName();
    }
}
