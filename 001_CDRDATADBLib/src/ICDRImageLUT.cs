/*
 * Wraps a dual COM interface that holds lookup-table settings: a UseLUT switch, window center and
 * width, entry count, base, bit count and the table data itself, plus CopyFrom and Clear. Because
 * the interface is dual, early-bound callers go through the vtable, so the order of the members
 * below fixes their slots and must not change. Late-bound callers use the DispIds instead.
 */
namespace CDRDATADBLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B49733F9-2A94-11D5-81C0-00B0D0403E92"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICDRImageLUT
    {
        /// <summary>
        /// A property's get and set share one DispId because IDispatch tells them apart by invoke
        /// kind, not by id. Every property here follows the same pattern.
        /// </summary>
        [DispId(0x3e9)]
        bool UseLUT { 
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)]
            [param: In]
            set; }
        
        [DispId(0x3ea)]
        int WindowCenter { 
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ea)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ea)]
            [param: In]
            set; }
        
        [DispId(0x3eb)]
        int WindowWidth { 
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3eb)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3eb)]
            [param: In]
            set; }
        
        /// <summary>
        /// NumEntries, LutBase and LutBits are 16-bit shorts, so values outside -32768 to 32767
        /// cannot be passed.
        /// </summary>
        [DispId(0x3ec)]
        short NumEntries { 
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ec)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ec)]
            [param: In]
            set; }
        
        [DispId(0x3ed)]
        short LutBase { 
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ed)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ed)]
            [param: In]
            set; }
        
        [DispId(0x3ee)]
        short LutBits { 
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ee)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ee)]
            [param: In]
            set; }
        
        /// <summary>
        /// LutData travels as a VARIANT, so the object's runtime type decides the variant type. A
        /// managed array, for example, crosses as a SAFEARRAY.
        /// </summary>
        [DispId(0x3ef)]
        object LutData { 
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ef)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ef)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set; }

        /// <summary>
        /// pLut is passed as a COM interface pointer to another object of this same interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44c)]
        void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICDRImageLUT pLut);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44d)]
        void Clear();
    }
}
