/*
 * Declares COM interop interfaces through which managed code calls a COM server's settings and
 * image objects; none has a managed body, and each method is an InternalCall routed by the
 * runtime's COM marshaling. ICDRDataSettings offers show, load and save of settings, and
 * ICDRDataSettingsDB restates those three members under the same DispIds. ICDRImage groups pixel
 * transfer, record-style AddNew and Update, load and save of image data, DICOM file import and
 * export, and dimension, calibration and comment properties.
 */
namespace CDRDATADBLib {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  /// <summary>
  /// Dual interface, so a call can bind either through its vtable or through IDispatch using
  /// DispIds 1001 to 1003.
  /// </summary>
  [ComImport()]
  [Guid("EF04CA4C-DC3F-4288-9A48-9CECCDD47AF4")]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface ICDRDataSettings {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1001)]
    void ShowDialog();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1002)]
    void LoadSettings();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1003)]
    void SaveSettings();
  }
  
  [ComImport()]
  [Guid("A4FD67B2-1ADB-447F-89EF-D746E6950EBB")]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  public interface ICDRDataSettingsDB : CDRDATADBLib.ICDRDataSettings {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1001)]
    new void ShowDialog();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1002)]
    new void LoadSettings();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1003)]
    new void SaveSettings();
  }
  
  /// <summary>
  /// Dual-interface COM import, dispatchable and dual. The declaration lacks several of the
  /// server's properties, so its order is not the server's vtable: calls bind through IDispatch by
  /// DispId, and members must keep their ids.
  /// </summary>
  [ComImport()]
  [Guid("5DAFC314-673A-415E-81CB-C4ABD9F2394C")]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ICDRImage : IDispatchPixels {
    /// <summary>
    /// Id 8, like FreePixelData's partner AllocPixelData at id 7, belongs to the low-numbered pixel
    /// group that runs from 1 to 9.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void FreePixelData();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void CopyPixelsFrom([In()] [MarshalAs(UnmanagedType.Interface)] CDRDATADBLib.IDispatchPixels Pixels);
    
    /// <summary>
    /// The pixels come back as a VARIANT, which the UnmanagedType.Struct return marks, and width
    /// and bit depth come back through the out parameters; Optional and DefaultParameterValue let
    /// late-bound callers omit them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetPixelsSingleDim([Optional(), DefaultParameterValue(0)] out int pWidth, [Optional(), DefaultParameterValue(((short)(0)))] out short pBitDepth);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetPixelsTwoDims([Optional(), DefaultParameterValue(((short)(0)))] out short pBitDepth);
    
    /// <summary>
    /// The put methods mirror the get methods: PutPixelsSingleDim takes width and bit depth with
    /// the VARIANT, while PutPixelsTwoDims takes only bit depth, as GetPixelsTwoDims returns only
    /// bit depth.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void PutPixelsSingleDim([In()] int Width, [In()] short bitDepth, [In()] [MarshalAs(UnmanagedType.Struct)] ref object pVar);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void PutPixelsTwoDims([In()] short bitDepth, [In()] [MarshalAs(UnmanagedType.Struct)] ref object pVar);
    
    /// <summary>
    /// The result is marshaled as a 32-bit integer; its meaning is set by the server.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.I4)]
    int LockPixels();
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void ReleasePixels();
    
    /// <summary>
    /// FHidden hides these lock, release and alloc members from browsers; calls still
    /// reach them by DispId, so they must keep their ids.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void AllocPixelData([In()] [MarshalAs(UnmanagedType.I4)] int nBytes);
    
    /// <summary>
    /// The series comes back as an interface pointer typed by the CDRSeries coclass.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1110)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CDRSeries GetSeries();
    
    /// <summary>
    /// AddNew and Update report their outcome through the bool return, which COM interop marshals
    /// as a VARIANT_BOOL by default, and they raise no error for a false result.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1111)]
    bool AddNew();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1112)]
    bool Update();
    
    /// <summary>
    /// Style defaults to zero when omitted. pImage takes any image object, which goes to the
    /// server as its interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1124)]
    void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] object pImage, [In()] [Optional(), DefaultParameterValue(0)] int Style);
    
    /// <summary>
    /// Unlike CopyFrom, which takes any object, IsSameAs requires the CDRImage coclass type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1125)]
    bool IsSameAs([In()] [MarshalAs(UnmanagedType.Interface)] CDRDATADBLib.CDRImage pImage);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1126)]
    void Clear();
    
    /// <summary>
    /// The note, change and LUT getters each return an interface pointer into the server's object
    /// model.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1130)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CDRDATADBLib.ICDRNoteList GetNoteList();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1131)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CDRDATADBLib.ICDRChangeList GetChangeList();
    
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1132)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CDRDATADBLib.ICDRImageLUT GetImageLUT();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1210)]
    bool LoadImageData();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1211)]
    bool SaveImageData();
    
    /// <summary>
    /// FileName goes to the server as a BSTR; whether the import worked comes only from the bool
    /// return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1212)]
    bool ImportDicomImage([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1213)]
    bool ExportDicomImage([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1214)]
    bool ChecksumOK();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1215)]
    bool IsLoaded();
    
    /// <summary>
    /// The picture, size, dimensions, calibration and comment members below are the ones
    /// ICDRImage2 and ICDRImage3 also declare, with the same DispIds.
    /// </summary>
    [DispId(10)]
    [ComAliasName("stdole.IPictureDisp")]
    stdole.IPictureDisp Picture {
      // Picture has only a getter and returns the image as an OLE IPictureDisp from the stdole
      // interop assembly.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(10)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [return: ComAliasName("stdole.IPictureDisp")]
      get;
    }
    
    [DispId(11)]
    int ImageSize {
      // The getter is hidden like the lock and release members, yet it is still callable through
      // DispId 11.
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(11)]
      get;
    }
    
    /// <summary>
    /// The getter and setter share DispId 1015, matching COM's property-get and property-put pair
    /// on one id.
    /// </summary>
    [DispId(1015)]
    int Width {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1015)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1015)]
      [param: In()]
      set;
    }
    
    [DispId(1016)]
    int Height {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1016)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1016)]
      [param: In()]
      set;
    }
    
    [DispId(1017)]
    int Depth {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1017)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1017)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// The calibration values are 16-bit shorts, so a value outside -32768 to 32767 cannot be
    /// passed through.
    /// </summary>
    [DispId(1021)]
    short MicronsPerPixel {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1021)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1021)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// MicronsPerPixelCal is a separate property at id 1022, distinct from MicronsPerPixel at 1021.
    /// </summary>
    [DispId(1022)]
    short MicronsPerPixelCal {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1022)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1022)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// Comments is marshaled as a BSTR in both directions.
    /// </summary>
    [DispId(1032)]
    string Comments {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1032)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1032)]
      [param: MarshalAs(UnmanagedType.BStr)]
      [param: In()]
      set;
    }
  }
}
