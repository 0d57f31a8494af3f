/*
 * Declares a managed class that stands for a COM object identified by the GUID on the class.
 * Constructing it with new makes the runtime create that COM object by its CLSID. Every member is
 * an extern InternalCall stub with no managed body, so each call is forwarded through the runtime
 * callable wrapper to the COM object, and all state lives there rather than in this class. Public
 * members answer calls made on the class itself and through any interface they match implicitly.
 * The ICDRImage2 and ICDRImage3 members are explicit, so anything that exists only on those
 * interfaces can be reached only after casting to one of them.
 */
namespace CDRDATADBLib {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The CoClass CDRImageClass is a base wrapper around ICDRImage.
    /// </summary>
    [ComImport()]
    [Guid("8A7CBB02-FE95-11D4-819D-00B0D0403E92")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CDRImageClass : ICDRImage, CDRImage, ICDRImage2, ICDRImage3, ICDRImageDB {
        /// <summary>
        /// Returns nothing, so a caller learns of a failure only through the exception the runtime
        /// raises when the COM method returns a failing HRESULT; the other void members report
        /// errors the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void FreePixelData();

        /// <summary>
        /// Pixels crosses as a COM interface pointer, so an argument must implement IDispatchPixels
        /// to compile; a null argument is sent as a null pointer and what happens then is decided
        /// by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void CopyPixelsFrom([In, MarshalAs(UnmanagedType.Interface)] IDispatchPixels Pixels);

        /// <summary>
        /// Returns the pixels as a VARIANT converted to a managed object, for example an array when
        /// the VARIANT holds a SAFEARRAY; the width and bit depth come back through the two out
        /// parameters, not through the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetPixelsSingleDim([Optional, DefaultParameterValue(0)] out int pWidth, [Optional, DefaultParameterValue(((short)(0)))] out short pBitDepth);

        /// <summary>
        /// Reports only the bit depth through an out parameter; unlike GetPixelsSingleDim there is
        /// no width out parameter, so the caller takes the dimensions from the returned object or
        /// from Width and Height.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetPixelsTwoDims([Optional, DefaultParameterValue(((short)(0)))] out short pBitDepth);

        /// <summary>
        /// pVar is passed by reference as a VARIANT, but the [In] attribute limits marshaling to
        /// the caller-to-COM direction, so changes the COM object makes to the VARIANT are not
        /// copied back into pVar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void PutPixelsSingleDim([In] int Width, [In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);

        /// <summary>
        /// Two-dimensional counterpart of PutPixelsSingleDim: it takes no Width argument, and pVar
        /// again travels only from caller to COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void PutPixelsTwoDims([In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);

        /// <summary>
        /// FHidden only keeps the member out of type-library browsers; it stays callable. The int
        /// result is handed back as-is, with no interpretation on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int LockPixels();

        /// <summary>
        /// Hidden like LockPixels; it takes no arguments, and nothing in this class ties a call to
        /// it to an earlier LockPixels call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ReleasePixels();

        /// <summary>
        /// The byte count is a 32-bit signed int, so the largest request it can express is
        /// 2,147,483,647 bytes; a negative value is forwarded unchanged because this stub does no
        /// checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AllocPixelData([In] int nBytes);

        /// <summary>
        /// Returns a CDRSeries interface pointer wrapped in a runtime callable wrapper; a null
        /// pointer from the COM side arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CDRSeries GetSeries();

        /// <summary>
        /// AddNew, Update and most of the members that follow report their outcome as a bool return
        /// as well as through exceptions, so callers have to check the returned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1111)]
        public virtual extern bool AddNew();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1112)]
        public virtual extern bool Update();

        /// <summary>
        /// pImage is typed object but marshaled as an interface pointer, so any COM-visible object
        /// can be passed; a C# caller that omits Style sends 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1124)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] object pImage, [In] int Style = 0);

        /// <summary>
        /// Unlike CopyFrom, the argument is typed CDRImage, so the compiler accepts only objects
        /// that implement that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1125)]
        public virtual extern bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] CDRImage pImage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1126)]
        public virtual extern void Clear();

        /// <summary>
        /// GetNoteList, GetChangeList and GetImageLUT each return an interface wrapper; holding the
        /// wrapper keeps a reference on the underlying COM object until the wrapper is released or
        /// collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1130)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICDRNoteList GetNoteList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1131)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICDRChangeList GetChangeList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1132)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICDRImageLUT GetImageLUT();

        /// <summary>
        /// LoadImageData and SaveImageData take no arguments, so they act on whatever state this
        /// COM instance currently holds; IsLoaded is the separate query for that state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1210)]
        public virtual extern bool LoadImageData();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1211)]
        public virtual extern bool SaveImageData();

        /// <summary>
        /// FileName is marshaled as a BSTR, so the .NET string is copied into a COM string for the
        /// call; the path is not checked on the managed side before it is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1212)]
        public virtual extern bool ImportDicomImage([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Mirrors ImportDicomImage: the path goes out as a BSTR and the bool return comes back
        /// from the COM object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1213)]
        public virtual extern bool ExportDicomImage([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// ChecksumOK and IsLoaded take no arguments and return a bool supplied entirely by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1214)]
        public virtual extern bool ChecksumOK();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1215)]
        public virtual extern bool IsLoaded();

        /// <summary>
        /// The ICDRImage picture, size, dimension, calibration and comment members are public on
        /// the class; Picture and ImageSize have no setter. ICDRImage2 and ICDRImage3 have their
        /// own explicit copies below.
        /// </summary>
        [DispId(10)]
        [ComAliasName("stdole.IPictureDisp")]
        public virtual extern stdole.IPictureDisp Picture {
            // Get-only, so code that assigns Picture on the class does not compile.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
        }

        /// <summary>
        /// Hidden and get-only; its int type caps it at 2,147,483,647, the same range
        /// AllocPixelData accepts.
        /// </summary>
        [DispId(11)]
        public virtual extern int ImageSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        /// <summary>
        /// Width, Height and Depth each have a getter and a setter that are forwarded separately to
        /// the COM object; setting one does not touch the others here, and no range check is made
        /// before the value is sent.
        /// </summary>
        [DispId(1015)]
        public virtual extern int Width {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(1016)]
        public virtual extern int Height {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(1017)]
        public virtual extern int Depth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// MicronsPerPixel and MicronsPerPixelCal are 16-bit shorts ranging from -32,768 to 32,767,
        /// so a larger int must be cast, and an unchecked (short)40000 wraps to -25,536 before it
        /// reaches the COM object.
        /// </summary>
        [DispId(1021)]
        public virtual extern short MicronsPerPixel {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(1022)]
        public virtual extern short MicronsPerPixelCal {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Comments crosses as a BSTR in both directions; the getter builds a new managed string
        /// from the returned BSTR on each call, and a null BSTR arrives as null.
        /// </summary>
        [DispId(1032)]
        public virtual extern string Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Get-only like the public Picture, but dispatched through ICDRImage2 and reached only
        /// after casting the instance to ICDRImage2.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        extern stdole.IPictureDisp ICDRImage2.Picture {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
        }
        /// <summary>
        /// Because ICDRImage2 members are implemented explicitly, ((ICDRImage2)img).FreePixelData()
        /// goes through this declaration, while img.FreePixelData() uses the public one, even on
        /// the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage2.FreePixelData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage2.CopyPixelsFrom([In, MarshalAs(UnmanagedType.Interface)] IDispatchPixels Pixels);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object ICDRImage2.GetPixelsSingleDim([Optional, DefaultParameterValue(0)] out int pWidth, [Optional, DefaultParameterValue(((short)(0)))] out short pBitDepth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object ICDRImage2.GetPixelsTwoDims([Optional, DefaultParameterValue(((short)(0)))] out short pBitDepth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage2.PutPixelsSingleDim([In] int Width, [In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage2.PutPixelsTwoDims([In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern int ICDRImage2.LockPixels();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICDRImage2.ReleasePixels();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICDRImage2.AllocPixelData([In] int nBytes);
        extern int ICDRImage2.ImageSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        /// <summary>
        /// UID, Number, ImageType and ImageSource have no public counterpart, so code holding only
        /// a CDRImageClass reference must cast to ICDRImage2 or ICDRImage3 to read or set them.
        /// </summary>
        extern string ICDRImage2.UID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Number is a 16-bit short, so it holds values from -32,768 to 32,767 and an unchecked
        /// cast of a larger int wraps around.
        /// </summary>
        extern short ICDRImage2.Number {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern string ICDRImage2.ImageType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ImageSource is a plain int rather than an enum, so any 32-bit value is accepted at
        /// compile time and sent unchanged.
        /// </summary>
        extern int ICDRImage2.ImageSource {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// A slot separate from the public Width; both are ints with a getter and a setter that
        /// target the same COM object through different interfaces.
        /// </summary>
        extern int ICDRImage2.Width {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern int ICDRImage2.Height {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern int ICDRImage2.Depth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// SensorType, SensorNumber and SensorMode are all BSTR strings; SensorNumber is text
        /// rather than a number, so its characters, including leading zeros or letters, are passed
        /// through unchanged.
        /// </summary>
        extern string ICDRImage2.SensorType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage2.SensorNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage2.SensorMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Explicit ICDRImage2 copy of the public short property, with the same -32,768 to 32,767
        /// range.
        /// </summary>
        extern short ICDRImage2.MicronsPerPixel {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage2.MicronsPerPixelCal {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// ImageDate, AcqDate and CalibDate use the default COM marshaling for DateTime, the OLE
        /// Automation DATE type, a floating-point day count, so time precision finer than a
        /// millisecond is lost in transit.
        /// </summary>
        extern System.DateTime ICDRImage2.ImageDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern System.DateTime ICDRImage2.AcqDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern System.DateTime ICDRImage2.CalibDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Rotation is a plain short and HorizontalFlip a bool; neither is range-checked before the
        /// value is sent to the COM object.
        /// </summary>
        extern short ICDRImage2.Rotation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern bool ICDRImage2.HorizontalFlip {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Laterality and the four anatomic string properties that follow are independent BSTR
        /// values; setting one sends only that value and changes none of the others on the managed
        /// side.
        /// </summary>
        extern string ICDRImage2.Laterality {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage2.AnatomicRegion {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage2.AnatomicRegionMod {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage2.AnatomicStructure {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage2.AnatomicStructureMod {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Declared apart from the public Comments; both reach the same COM object, but this one
        /// goes through the ICDRImage2 interface.
        /// </summary>
        extern string ICDRImage2.Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ModifiedDate is settable like the other dates, unlike ImageFileName, which follows and
        /// has only a getter.
        /// </summary>
        extern System.DateTime ICDRImage2.ModifiedDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Get-only, so the file name can be read through ICDRImage2 but not assigned through it.
        /// </summary>
        extern string ICDRImage2.ImageFileName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        extern string ICDRImage2.ClassUID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Annotations, unlike Picture, has a setter that takes an IPictureDisp interface pointer.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        extern stdole.IPictureDisp ICDRImage2.Annotations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("stdole.IPictureDisp")]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// The series, record, copy, list, LUT, load, save and DICOM members repeat here for
        /// ICDRImage2 with the same signatures, including Style defaulting to 0 in CopyFrom.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CDRSeries ICDRImage2.GetSeries();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.AddNew();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.Update();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage2.CopyFrom([In, MarshalAs(UnmanagedType.Interface)] object pImage, [In] int Style = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.IsSameAs([In, MarshalAs(UnmanagedType.Interface)] CDRImage pImage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage2.Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRNoteList ICDRImage2.GetNoteList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRChangeList ICDRImage2.GetChangeList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRImageLUT ICDRImage2.GetImageLUT();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.LoadImageData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.SaveImageData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.ImportDicomImage([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.ExportDicomImage([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.ChecksumOK();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage2.IsLoaded();
        /// <summary>
        /// Photometric exists only on ICDRImage2 and ICDRImage3, with no public member; it is typed
        /// as the PHOTOMETRIC_REPRESENTATION enum, so it travels as that enum's underlying integer.
        /// </summary>
        extern PHOTOMETRIC_REPRESENTATION ICDRImage2.Photometric {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// GetRedLUT, GetGreenLUT and GetBlueLUT are public and each returns an ICDRImageLUT
        /// wrapper, so a caller that needs all three channels makes three separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICDRImageLUT GetRedLUT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICDRImageLUT GetGreenLUT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICDRImageLUT GetBlueLUT();

        /// <summary>
        /// ICDRImage3 repeats every ICDRImage2 member declared above and adds the pixel-format,
        /// colour LUT, compression, annotation-bitmap and processing-metadata members further down.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        extern stdole.IPictureDisp ICDRImage3.Picture {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
        }
        /// <summary>
        /// Because ICDRImage3 has its own explicit FreePixelData, a call through an ICDRImage3
        /// reference uses this declaration rather than the public method or the ICDRImage2 one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage3.FreePixelData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage3.CopyPixelsFrom([In, MarshalAs(UnmanagedType.Interface)] IDispatchPixels Pixels);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object ICDRImage3.GetPixelsSingleDim([Optional, DefaultParameterValue(0)] out int pWidth, [Optional, DefaultParameterValue(((short)(0)))] out short pBitDepth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object ICDRImage3.GetPixelsTwoDims([Optional, DefaultParameterValue(((short)(0)))] out short pBitDepth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage3.PutPixelsSingleDim([In] int Width, [In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage3.PutPixelsTwoDims([In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern int ICDRImage3.LockPixels();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICDRImage3.ReleasePixels();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICDRImage3.AllocPixelData([In] int nBytes);
        extern int ICDRImage3.ImageSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        extern string ICDRImage3.UID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern short ICDRImage3.Number {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern string ICDRImage3.ImageType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern int ICDRImage3.ImageSource {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern int ICDRImage3.Width {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern int ICDRImage3.Height {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern int ICDRImage3.Depth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern string ICDRImage3.SensorType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage3.SensorNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage3.SensorMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern short ICDRImage3.MicronsPerPixel {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage3.MicronsPerPixelCal {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern System.DateTime ICDRImage3.ImageDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern System.DateTime ICDRImage3.AcqDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern System.DateTime ICDRImage3.CalibDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage3.Rotation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern bool ICDRImage3.HorizontalFlip {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern string ICDRImage3.Laterality {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage3.AnatomicRegion {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage3.AnatomicRegionMod {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage3.AnatomicStructure {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage3.AnatomicStructureMod {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ICDRImage3.Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern System.DateTime ICDRImage3.ModifiedDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern string ICDRImage3.ImageFileName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        extern string ICDRImage3.ClassUID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [ComAliasName("stdole.IPictureDisp")]
        extern stdole.IPictureDisp ICDRImage3.Annotations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("stdole.IPictureDisp")]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CDRSeries ICDRImage3.GetSeries();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.AddNew();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.Update();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage3.CopyFrom([In, MarshalAs(UnmanagedType.Interface)] object pImage, [In] int Style = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.IsSameAs([In, MarshalAs(UnmanagedType.Interface)] CDRImage pImage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICDRImage3.Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRNoteList ICDRImage3.GetNoteList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRChangeList ICDRImage3.GetChangeList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRImageLUT ICDRImage3.GetImageLUT();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.LoadImageData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.SaveImageData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.ImportDicomImage([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.ExportDicomImage([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.ChecksumOK();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ICDRImage3.IsLoaded();
        /// <summary>
        /// SamplesPerPixel, BitsAlloc, BitsStored, HighBit, PixelRep and PlanarConfig exist only on
        /// ICDRImage3 and are separate shorts; this class keeps no link between them, so setting
        /// one leaves the others as they were.
        /// </summary>
        extern short ICDRImage3.SamplesPerPixel {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern PHOTOMETRIC_REPRESENTATION ICDRImage3.Photometric {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage3.BitsAlloc {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage3.BitsStored {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage3.HighBit {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage3.PixelRep {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        extern short ICDRImage3.PlanarConfig {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// The ICDRImage3 copies of the three channel LUT getters take precedence over the public
        /// ones whenever the caller holds an ICDRImage3 reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRImageLUT ICDRImage3.GetRedLUT();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRImageLUT ICDRImage3.GetGreenLUT();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICDRImageLUT ICDRImage3.GetBlueLUT();
        /// <summary>
        /// Compression is typed as the DICOM_COMPRESSION enum and can be read or set only through
        /// ICDRImage3.
        /// </summary>
        extern DICOM_COMPRESSION ICDRImage3.Compression {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// A second read-write IPictureDisp property beside Annotations; it exists only on
        /// ICDRImage3.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        extern stdole.IPictureDisp ICDRImage3.AnnotationsBitmap {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("stdole.IPictureDisp")]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Free-form BSTR text; no format is imposed on the managed side before the value is sent.
        /// </summary>
        extern string ICDRImage3.ProcessingMetadata {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// GetImageThumb and every member after it are public and have no explicit interface copies
        /// in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICDRImageThumb GetImageThumb();

        /// <summary>
        /// RecordNumber is a 32-bit int passed by value with no bounds check here, so 0 or negative
        /// numbers reach the COM object as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Read([In] int RecordNumber);

        /// <summary>
        /// Flag is passed straight through as a bool; IsDeleted is the separate query for the
        /// deleted state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Delete([In] bool Flag);

        /// <summary>
        /// bDeleteImage is an int rather than a bool: omitting it passes 1, and any other integer,
        /// such as 0 or 2, is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Purge([In] int bDeleteImage = 1);

        /// <summary>
        /// Returns two results, the bool return value and pVolumeName through an out BSTR; the
        /// [Out] attribute means nothing flows in, and a null BSTR from the COM side arrives as
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsArchived([Out, MarshalAs(UnmanagedType.BStr)] out string pVolumeName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsDeleted();

        /// <summary>
        /// Takes no arguments and reports its outcome only through the bool return value and any
        /// exception raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteImageFile();

        /// <summary>
        /// Delivers its result through ref bool pResult instead of a return value; ref makes the
        /// caller initialise pResult first, and the value marshals both ways, so whatever the COM
        /// object writes replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateDBOnly(ref bool pResult);

        /// <summary>
        /// Uses the same pattern as UpdateDBOnly: a value such as false passed in pResult is
        /// replaced on return by whatever the COM object writes there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNewDBOnly(ref bool pResult);
    }
}
