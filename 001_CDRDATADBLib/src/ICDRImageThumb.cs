/*
 * Wraps a dual COM interface for a thumbnail: its width, height, depth, data and format string.
 * Compress takes a stdole.IPictureDisp picture and Uncompress returns one. IsValid, CopyFrom and
 * Clear complete the interface. Because it is dual, the declaration order fixes the vtable slots.
 */
namespace CDRDATADBLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1A378907-4F82-4F17-ADEA-B5AABA29C8C4"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICDRImageThumb
    {
        [DispId(0x836)]
        int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x836)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x836)] [param: In] set; }
        [DispId(0x837)]
        int Height { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x837)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x837)] [param: In] set; }
        [DispId(0x838)]
        int Depth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x838)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x838)] [param: In] set; }
        
        /// <summary>
        /// ThumbnailData is marshaled as a VARIANT, so the managed object's runtime type chooses
        /// the variant type, such as a SAFEARRAY for an array.
        /// </summary>
        [DispId(0x839)]
        object ThumbnailData { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x839)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x839)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(0x83a)]
        string Format { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x83a)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x83a)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Compress receives the picture as stdole.IPictureDisp, the OLE Automation picture
        /// interface, together with a format string passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x899)]
        void Compress([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp newVal, [MarshalAs(UnmanagedType.BStr), In] string strFormat);
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89a)]
        stdole.IPictureDisp Uncompress();
        /// <summary>
        /// IsValid returns a VARIANT_BOOL, where VARIANT_TRUE is -1 and 0 is false, and the
        /// marshaler maps it to a managed bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89b)]
        bool IsValid();
        /// <summary>
        /// The source thumbnail is passed as a COM interface pointer of this same interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89c)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] ICDRImageThumb pThumb);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89d)]
        void Clear();
    }
}
