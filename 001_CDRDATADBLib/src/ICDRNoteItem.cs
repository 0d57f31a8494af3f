/*
 * Wraps a dual COM interface for one note: a date, a user name, text and two short coordinates.
 * CopyFrom takes these values from another note passed as a COM interface pointer. Since the
 * interface is dual, early-bound calls rely on the declaration order of these members.
 */
namespace CDRDATADBLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1A751EA1-C6F4-4395-9888-AD9042685F00"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICDRNoteItem
    {
        /// <summary>
        /// NoteDate is marshaled as an OLE Automation DATE, which is a double, and is converted to
        /// and from DateTime at the COM boundary.
        /// </summary>
        [DispId(0x3e9)]
        DateTime NoteDate { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        
        /// <summary>
        /// UserName and NoteText cross as BSTRs. The marshaler converts between them and managed
        /// strings in both directions.
        /// </summary>
        [DispId(0x3ea)]
        string UserName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ea)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        
        [DispId(0x3eb)]
        string NoteText { [DispId(0x3eb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3eb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// XCoord and YCoord are 16-bit, so a position is limited to -32768 through 32767 on each
        /// axis.
        /// </summary>
        [DispId(0x3ec)]
        short XCoord { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ec)] get; [DispId(0x3ec), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        
        [DispId(0x3ed)]
        short YCoord { [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44c)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] ICDRNoteItem pItem);
    }
}
