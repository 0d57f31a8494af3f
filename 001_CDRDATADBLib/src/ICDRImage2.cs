/*
 * Declares the late-bound COM contract for an image object that extends ICDRImage with pixel
 * transfer, picture access, descriptive metadata, record operations and per-channel LUT accessors.
 * A managed caller holds a runtime callable wrapper, and the runtime turns each member access into
 * an IDispatch::Invoke that carries the member's DispId, so the id, not the name or the declared
 * order, picks the server routine. Ids fall in bands: 1 to 11 for pixel and picture members, 1011
 * to 1037 for metadata properties, 1110 to 1132 for record and list operations, 1210 to 1215 for
 * image data and files, 2217 for Photometric and 2317 to 2319 for the LUT getters. Strings cross
 * as BSTRs, interface-typed values as COM pointers, and pixel buffers as VARIANTs.
 */
namespace CDRDATADBLib
{
    
    
    /// <summary>
    /// This interface is consumed only through COM: each member's DispId must match the type
    /// library. Like ICDRImage, the declaration lacks some of the server's properties, so calls
    /// bind through IDispatch by DispId rather than by vtable position.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("95458B50-3A47-11D5-81CE-00B0D0403E92")]
    public interface ICDRImage2 : ICDRImage
    {
        
        #region Methods and Properties
        
        /// <summary>
        /// Only a getter is declared, so Picture is read-only through this interface and assigning
        /// it does not compile. The server's IPictureDisp pointer comes back wrapped in a runtime
        /// callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp Picture
        {
            // Each accessor repeats its property's DispId. Get and put reach the server under the
            // same id and differ only in the invoke kind. If the id on an accessor no longer
            // matches its property's id, that accessor calls a different server member.
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            get;
        }
        
        /// <summary>
        /// Takes and returns nothing. Any failure reported by the server reaches the caller only as
        /// a COMException built from the returned HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FreePixelData();
        
        /// <summary>
        /// The argument is typed as IDispatchPixels, so only objects that implement it compile
        /// here. It crosses as an interface pointer, and a null argument goes out as a null pointer
        /// whose handling is left to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyPixelsFrom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDispatchPixels Pixels);
        
        /// <summary>
        /// The pixel data comes back as a VARIANT (UnmanagedType.Struct on object), and the width
        /// and bit depth come back through the out parameters. The Optional and
        /// DefaultParameterValue attributes describe defaults for late-bound callers, but C# still
        /// requires a variable for each out argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetPixelsSingleDim([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] out int pWidth, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(((short)(0)))] out short pBitDepth);
        
        /// <summary>
        /// Unlike the single-dimension form, no width comes back here. The returned VARIANT is the
        /// only place its shape can be read from, and pBitDepth is a short that holds at most
        /// 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetPixelsTwoDims([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(((short)(0)))] out short pBitDepth);
        
        /// <summary>
        /// Mirrors GetPixelsSingleDim: the width and bit depth go in beside the data. pVar is a
        /// by-reference VARIANT, so a C# caller must pass an assignable object variable, not a
        /// literal or an expression.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutPixelsSingleDim([System.Runtime.InteropServices.InAttribute()] int Width, [System.Runtime.InteropServices.InAttribute()] short bitDepth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVar);
        
        /// <summary>
        /// Mirrors GetPixelsTwoDims: only the bit depth travels beside the data. As with
        /// PutPixelsSingleDim, pVar must be an object variable because it is passed by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutPixelsTwoDims([System.Runtime.InteropServices.InAttribute()] short bitDepth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVar);
        
        /// <summary>
        /// LockPixels, ReleasePixels and AllocPixelData carry TypeLibFuncFlags.FHidden, which marks them
        /// hidden in the type library, so they do not show in object browsers; calls still reach
        /// them by DispId, so they must keep their ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LockPixels();
        
        /// <summary>
        /// Takes and returns nothing. The interface sets no order between ReleasePixels and
        /// LockPixels, so any pairing the server expects is the caller's to keep.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReleasePixels();
        
        /// <summary>
        /// The byte count is a 32-bit int, so the largest request is 2,147,483,647 bytes. Zero or
        /// negative counts are sent to the server unchanged, because nothing on the managed side
        /// checks them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AllocPixelData([System.Runtime.InteropServices.InAttribute()] int nBytes);
        
        /// <summary>
        /// ImageSize has a getter and no setter, so it is read-only here. It is an int and cannot
        /// report a size above 2,147,483,647.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int ImageSize
        {
            // Here FHidden sits on the getter itself, not on the property line. The getter keeps
            // DispId 11 so that reads reach the same server member.
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UID is readable and writable. Both directions marshal as a BSTR, so the value crosses as
        /// a length-prefixed wide string and not as an ANSI string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        string UID
        {
            [System.Runtime.InteropServices.DispIdAttribute(1011)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter takes its value as an [In] BSTR. A null C# string goes out as a null
            // BSTR, and whether the server treats that the same as an empty string is decided on
            // its side.
            [System.Runtime.InteropServices.DispIdAttribute(1011)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Number is a short, so its values run from -32768 to 32767. Assigning an int such as
        /// 40000 needs an explicit cast, and in an unchecked context that cast wraps to 40000 -
        /// 65536 = -25536 before the value is sent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1012)]
        short Number
        {
            [System.Runtime.InteropServices.DispIdAttribute(1012)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter uses the same id as the getter, so a read right after a write goes back
            // to the same server member.
            [System.Runtime.InteropServices.DispIdAttribute(1012)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageType is a free BSTR string. The interface places no limit on its length or content,
        /// so any check on it happens on the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1013)]
        string ImageType
        {
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageSource is an int, not a short like Number, so values beyond 32767 fit without a
        /// cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1014)]
        int ImageSource
        {
            [System.Runtime.InteropServices.DispIdAttribute(1014)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1014)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Width is set in its own call. Setting Width and then Height takes two separate Invokes,
        /// and between them only the first value has reached the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1015)]
        int Width
        {
            [System.Runtime.InteropServices.DispIdAttribute(1015)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1015)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Height pairs with Width. The interface does not tie either one to the pixel methods,
        /// which exchange width on their own parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1016)]
        int Height
        {
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Depth is an int, while the pixel methods pass bit depth as a short. The interface does
        /// not link the two values, so keeping them consistent is up to the caller or the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1017)]
        int Depth
        {
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// SensorType is a BSTR property with get and set under DispId 1018.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1018)]
        string SensorType
        {
            [System.Runtime.InteropServices.DispIdAttribute(1018)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1018)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// SensorNumber is held as a string, not a number, so values keep any leading zeros or
        /// letters exactly as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1019)]
        string SensorNumber
        {
            [System.Runtime.InteropServices.DispIdAttribute(1019)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1019)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// SensorMode is a BSTR property with get and set under DispId 1020.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1020)]
        string SensorMode
        {
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MicronsPerPixel is a short, so it holds only whole values up to 32767. A measured 18.5
        /// must be rounded by the caller to 18 or 19 before it is assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1021)]
        short MicronsPerPixel
        {
            [System.Runtime.InteropServices.DispIdAttribute(1021)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1021)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MicronsPerPixelCal has the same short type and range as MicronsPerPixel. The interface
        /// enforces no relation between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1022)]
        short MicronsPerPixelCal
        {
            [System.Runtime.InteropServices.DispIdAttribute(1022)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1022)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DateTime crosses IDispatch as an OLE Automation date, a double count of days. Converting
        /// back rounds to the nearest millisecond, and the returned value's Kind is Unspecified, so
        /// UTC or local intent is not carried.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1023)]
        System.DateTime ImageDate
        {
            [System.Runtime.InteropServices.DispIdAttribute(1023)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1023)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AcqDate follows the same OLE date conversion as ImageDate, so sub-millisecond parts and
        /// DateTimeKind are lost in the round trip.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        System.DateTime AcqDate
        {
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CalibDate follows the same OLE date conversion as ImageDate and AcqDate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1025)]
        System.DateTime CalibDate
        {
            [System.Runtime.InteropServices.DispIdAttribute(1025)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1025)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Rotation is a short, and the interface accepts any value in that range. For example, 450
        /// is sent as 450 with no reduction to a smaller angle on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1026)]
        short Rotation
        {
            [System.Runtime.InteropServices.DispIdAttribute(1026)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1026)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// HorizontalFlip crosses as a VARIANT_BOOL, where true is -1 and false is 0. The runtime
        /// converts between that and the managed bool in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1027)]
        bool HorizontalFlip
        {
            [System.Runtime.InteropServices.DispIdAttribute(1027)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1027)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Laterality is free text in a BSTR. Nothing here restricts it to a fixed set of values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1028)]
        string Laterality
        {
            [System.Runtime.InteropServices.DispIdAttribute(1028)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1028)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AnatomicRegion is a BSTR property with get and set under DispId 1029.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1029)]
        string AnatomicRegion
        {
            [System.Runtime.InteropServices.DispIdAttribute(1029)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1029)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AnatomicRegionMod takes the next id, 1030, after AnatomicRegion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1030)]
        string AnatomicRegionMod
        {
            [System.Runtime.InteropServices.DispIdAttribute(1030)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1030)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AnatomicStructure is a BSTR property with get and set under DispId 1031.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1031)]
        string AnatomicStructure
        {
            [System.Runtime.InteropServices.DispIdAttribute(1031)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1031)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AnatomicStructureMod has DispId 1035 although it is declared before Comments (1032);
        /// calls go by DispId, so the id must be kept as it is, and the declared position does not
        /// matter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1035)]
        string AnatomicStructureMod
        {
            // The getter repeats 1035, not 1032, so it matches its property and not the slot after
            // AnatomicStructure.
            [System.Runtime.InteropServices.DispIdAttribute(1035)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter also uses 1035, so reads and writes of this property stay on the same
            // server member.
            [System.Runtime.InteropServices.DispIdAttribute(1035)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Comments keeps 1032. Ids 1033 and 1034 follow for ModifiedDate and ImageFileName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1032)]
        string Comments
        {
            [System.Runtime.InteropServices.DispIdAttribute(1032)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1032)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ModifiedDate has a setter like the other dates. The interface does not change it on its
        /// own when other properties are written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1033)]
        System.DateTime ModifiedDate
        {
            [System.Runtime.InteropServices.DispIdAttribute(1033)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1033)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// No setter is declared, so ImageFileName can only be read through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1034)]
        string ImageFileName
        {
            [System.Runtime.InteropServices.DispIdAttribute(1034)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ClassUID is a BSTR property with get and set under DispId 1036.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1036)]
        string ClassUID
        {
            [System.Runtime.InteropServices.DispIdAttribute(1036)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1036)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unlike Picture, Annotations can be both read and written. The setter's parameter is
        /// typed IPictureDisp, so assigning an object that does not implement it fails to compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1037)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
        stdole.IPictureDisp Annotations
        {
            [System.Runtime.InteropServices.DispIdAttribute(1037)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            get;
            // The value is passed as an [In] interface pointer under the same DispId 1037 as the
            // getter.
            [System.Runtime.InteropServices.DispIdAttribute(1037)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// Returns the series object as an interface pointer wrapped in a runtime callable wrapper.
        /// Each call goes to the server again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CDRSeries GetSeries();
        
        /// <summary>
        /// The bool result is converted from a VARIANT_BOOL. A false return and a thrown
        /// COMException are different outcomes, and a caller must handle both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AddNew();
        
        /// <summary>
        /// Update reports its outcome the same way as AddNew: a bool result, or an exception when
        /// the server returns a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Update();
        
        /// <summary>
        /// pImage is an object marshaled as UnmanagedType.Interface, which behaves as IUnknown, so
        /// any object compiles here, unlike IsSameAs. Style defaults to 0, so C# callers may leave
        /// it out and 0 is sent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object pImage, [System.Runtime.InteropServices.InAttribute()] int Style = 0);
        
        /// <summary>
        /// pImage must be typed CDRImage, so this comparison does not accept an arbitrary object
        /// the way CopyFrom does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsSameAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CDRImage pImage);
        
        /// <summary>
        /// Takes and returns nothing, so a failure reported by the server shows up only as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1126)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Returns the note list as an interface pointer, with a new wrapper on each managed call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1130)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICDRNoteList GetNoteList();
        
        /// <summary>
        /// Returns the change list as an interface pointer, with a new wrapper on each managed
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1131)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICDRChangeList GetChangeList();
        
        /// <summary>
        /// GetImageLUT (1132) sits in the record band. The per-channel LUT getters are far off at
        /// 2317 to 2319.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1132)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICDRImageLUT GetImageLUT();
        
        /// <summary>
        /// The bool result comes from the server. A false result and an exception are different
        /// outcomes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1210)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LoadImageData();
        
        /// <summary>
        /// SaveImageData reports its outcome the same way as LoadImageData: a bool, or an exception
        /// on a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1211)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SaveImageData();
        
        /// <summary>
        /// The file name is sent as a BSTR exactly as given. No path or existence check happens on
        /// the managed side before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1212)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ImportDicomImage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// ExportDicomImage passes its file name the same way as ImportDicomImage and returns the
        /// server's bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1213)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ExportDicomImage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Takes no arguments and returns only the server's bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1214)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ChecksumOK();
        
        /// <summary>
        /// IsLoaded is a method, not a property, so every check makes a fresh Invoke and no value
        /// is cached on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1215)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsLoaded();
        
        /// <summary>
        /// The red, green and blue getters use consecutive ids 2317 to 2319. Each returns an
        /// ICDRImageLUT interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2317)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICDRImageLUT GetRedLUT();
        
        [System.Runtime.InteropServices.DispIdAttribute(2318)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICDRImageLUT GetGreenLUT();
        
        /// <summary>
        /// The order of attributes differs from its neighbours but does not matter. Only the DispId
        /// value decides the binding.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(2319)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICDRImageLUT GetBlueLUT();
        
        /// <summary>
        /// Photometric is the one ICDRImage3 declares with the same DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2217)]
        CDRDATADBLib.PHOTOMETRIC_REPRESENTATION Photometric
        {
            // The enum crosses as its underlying integer. A value cast from a number with no named
            // member is still sent as that number.
            [System.Runtime.InteropServices.DispIdAttribute(2217)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter keeps 2217 so that get and put reach the same server member.
            [System.Runtime.InteropServices.DispIdAttribute(2217)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        #endregion
    }
}
