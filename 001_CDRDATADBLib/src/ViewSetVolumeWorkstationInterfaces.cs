/*
 * Declares the managed side of a COM type library: dual interfaces for view sets and their items,
 * volumes, workstations and their queries, a database connection and a pixel buffer, three enums,
 * and one creatable settings class. None of the methods has a managed body. Each call goes through
 * the runtime-callable wrapper to the native object, with arguments and results marshaled as the
 * attributes say. Query objects hand back results as IDispatch objects from GetData, and a view
 * set can be walked with foreach through the custom enumerator marshaler. Because these interfaces
 * are imported duals, their declaration order fixes the vtable layout.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace CDRDATADBLib
{
    /// <summary>
    /// The runtime calls these members through vtable slots in the order they are declared here,
    /// right after the IDispatch slots, while DispId values serve only late-bound callers.
    /// Reordering or inserting members would send calls to the wrong native method even though
    /// every DispId stays correct.
    /// </summary>
    [Guid("EA6FB9D5-4316-43C6-AB39-423DAAC24CFF"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface ICDRViewSet : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so a foreach over the view set works from managed code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        IEnumerator GetEnumerator();
        /// <summary>
        /// The returned interface pointer arrives wrapped in a runtime-callable wrapper typed as
        /// CDRSeries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44c)]
        CDRSeries GetSeries();
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the native call is thrown as an
        /// exception. For void methods like this one, that exception is the only failure signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x460)]
        void Add([MarshalAs(UnmanagedType.Interface), In] ICDRViewSetItem pItem);
        /// <summary>
        /// The base of Index and the handling of out-of-range values are decided natively; a
        /// failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x461)]
        void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x463)]
        void Clear();
        /// <summary>
        /// The parameter is typed as the CDRViewSet class rather than ICDRViewSet, but it still
        /// crosses the boundary as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x464)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface)] CDRViewSet pViewSet);
        /// <summary>
        /// A false result and an exception are distinct outcomes here and in the methods below.
        /// False is the native return value, while a failing HRESULT raises a COMException instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x465)]
        bool ShowOrderDialog([In] bool bFlip);
        /// <summary>
        /// UID is marshaled as a BSTR allocated for the duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x466)]
        bool Load([In, MarshalAs(UnmanagedType.BStr)] string UID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x467)]
        bool Save();
        /// <summary>
        /// ImportDicom and ExportDicom both take the file name as a BSTR and report the native
        /// outcome as bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x468)]
        bool ImportDicom([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x469)]
        bool ExportDicom([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }

    /// <summary>
    /// Each property's getter and setter share one DispId. IDispatch tells them apart by the
    /// property-get and property-put flags, not by ID.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("46E4ACBA-6946-4E7F-BC40-63CDE045F2A5"), ComImport]
    public interface ICDRViewSetItem
    {
        [DispId(0x3e9)]
        string ImageUID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3e9)]
            get;
            [DispId(0x3e9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// short maps to a 16-bit signed integer, so Number, Order, Type, Orientation and the
        /// rectangle and size properties hold only -32768 to 32767. An explicit cast from int drops
        /// the high bits in an unchecked context, so 40000 becomes -25536.
        /// </summary>
        [DispId(0x3ea)]
        short Number
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3ea)]
            get;
            [DispId(0x3ea)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x3eb)]
        short Order
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3eb)]
            get;
            [DispId(0x3eb)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x3ec)]
        short Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3ec)]
            get;
            [DispId(0x3ec)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// Source is the only 32-bit numeric property on the item; every other number is a short.
        /// </summary>
        [DispId(0x3ed)]
        int Source
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3ed)]
            get;
            [DispId(0x3ed)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x3ee)]
        short Orientation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3ee)]
            get;
            [DispId(0x3ee)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// The rectangle is four separate properties, so setting it takes four distinct COM calls,
        /// one per edge or size.
        /// </summary>
        [DispId(0x3ef)]
        short ViewRectLeft
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3ef)]
            get;
            [DispId(0x3ef)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x3f0)]
        short ViewRectTop
        {
            [DispId(0x3f0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x3f0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x3f1)]
        short ViewRectWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3f1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3f1)]
            [param: In]
            set;
        }
        [DispId(0x3f2)]
        short ViewRectHeight
        {
            [DispId(0x3f2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3f2)]
            [param: In]
            set;
        }
        [DispId(0x3f3)]
        short CaptionHeight
        {
            [DispId(0x3f3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3f3)]
            [param: In]
            set;
        }
        [DispId(0x3f4)]
        short DefaultWidth
        {
            [DispId(0x3f4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3f4)]
            [param: In]
            set;
        }
        [DispId(0x3f5)]
        short DefaultHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3f5)]
            get;
            [DispId(0x3f5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x3f6)]
        string SeriesUID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3f6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x3f6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispId 0x44c also appears on other interfaces in this library. Dispatch IDs only need to
        /// be unique within one interface.
        /// </summary>
        [DispId(0x44c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICDRViewSetItem pItem);
    }

    /// <summary>
    /// Clear and SetDefault return nothing, so their failures show only as exceptions. AddNew,
    /// Update, Delete, Read and ReadDefault return a native bool on top of that.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("A1C1BF74-ED80-11D5-8277-00B0D0403E92"), ComImport]
    public interface ICDRVolume
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44c)]
        bool AddNew();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44d)]
        bool Update();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44e)]
        bool Delete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44f)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x450)]
        bool Read([In] int VolumeNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x451)]
        int GetTotalImages();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x452)]
        void SetDefault();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x453)]
        bool ReadDefault();
    }

    /// <summary>
    /// DispId 0x44d is skipped between DoQuery and GetData. Dispatch IDs need not be contiguous,
    /// and GetData still takes the vtable slot right after DoQuery because slot order follows
    /// declaration.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("A1C1BF76-ED80-11D5-8277-00B0D0403E92"), ComImport]
    public interface ICDRVolumeQuery
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44c)]
        int DoQuery();
        /// <summary>
        /// The result is a raw IDispatch wrapped as object. Casting it to a specific interface
        /// performs a QueryInterface and throws InvalidCastException if the native object does not
        /// support that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44e)]
        object GetData([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44f)]
        void Clear();
    }

    /// <summary>
    /// Uses the same DispIds, 0x44c to 0x44f, and the same order as the first four members of
    /// ICDRVolume, but it is a separate interface with its own GUID.
    /// </summary>
    [Guid("7BF86AB4-195B-11D5-81B0-00B0D0403E92"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICDRWorkstation
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44c)]
        bool AddNew();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44d)]
        bool Update();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44e)]
        bool Delete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44f)]
        void Clear();
    }

    /// <summary>
    /// Matches ICDRVolumeQuery member for member in both DispIds and declaration order. GetData
    /// results are cast the same way.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("7BF86AB6-195B-11D5-81B0-00B0D0403E92"), ComImport]
    public interface ICDRWorkstationQuery
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44c)]
        int DoQuery();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44e)]
        object GetData([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44f)]
        void Clear();
    }

    /// <summary>
    /// DispIds here run from 1 to 4 in declaration order, unlike the 0x44c-based interfaces above.
    /// </summary>
    [Guid("C57E7F66-641B-11D5-81F4-00B0D0403E92"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IDBConnOpt
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OpenConnection();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void CloseConnection();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsOpen();
        /// <summary>
        /// The SQL text is marshaled as a BSTR and passed to the native connection unchanged.
        /// Because the method returns void, errors arrive only as exceptions.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteSQL([MarshalAs(UnmanagedType.BStr)] string sqlString);
    }

    /// <summary>
    /// Declaration order, not DispId order, sets the vtable. The slots run 8, 9, 1, 3, 2 and 4,
    /// then the hidden 5, 6 and 7, so sorting these members by DispId would misroute early-bound
    /// calls.
    /// </summary>
    [Guid("EBE6CDF6-7F31-44FB-8BB2-693A43247162"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IDispatchPixels
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void FreePixelData();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void CopyPixelsFrom([In, MarshalAs(UnmanagedType.Interface)] IDispatchPixels Pixels);
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. It is converted to a managed
        /// object, such as a boxed value or an array, according to its variant type, while width
        /// and bit depth come back through the out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPixelsSingleDim([Out, Optional, DefaultParameterValue(0)] out int pWidth, [Out, DefaultParameterValue((short) 0), Optional] out short pBitDepth);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPixelsTwoDims([Out, Optional, DefaultParameterValue((short) 0)] out short pBitDepth);
        /// <summary>
        /// The pixel data crosses as a VARIANT passed by reference, with Width and bitDepth
        /// supplied alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void PutPixelsSingleDim([In] int Width, [In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void PutPixelsTwoDims([In] short bitDepth, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);
        /// <summary>
        /// TypeLibFuncFlags.FHidden marks LockPixels, ReleasePixels and AllocPixelData as hidden members of
        /// the type library.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int LockPixels();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ReleasePixels();
        /// <summary>
        /// nBytes is a signed 32-bit count, so one request through this signature cannot exceed
        /// int.MaxValue bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AllocPixelData([In] int nBytes);
    }

    /// <summary>
    /// The values are fixed to match the native constants, with -1 reserved for undefined. The
    /// member names follow DICOM photometric interpretation terms such as MONOCHROME1 and
    /// YBR_FULL_422.
    /// </summary>
    public enum PHOTOMETRIC_REPRESENTATION
    {
        PHOTO_REP_UNDEFINED = -1,
        PHOTO_REP_MONOCHROME1 = 0,
        PHOTO_REP_MONOCHROME2 = 1,
        PHOTO_REP_PALETTE_COLOR = 2,
        PHOTO_REP_RGB = 3,
        PHOTO_REP_HSV = 4,
        PHOTO_REP_ARGB = 5,
        PHOTO_REP_CMYK = 6,
        PHOTO_REP_YBR_FULL = 7,
        PHOTO_REP_YBR_FULL_422 = 8,
        PHOTO_REP_YBR_PARTIAL_422 = 9
    }

    /// <summary>
    /// Levels rise from patient to image in DICOM query hierarchy order, so a larger value means a
    /// narrower level; -1 marks undefined.
    /// </summary>
    public enum SEARCH_LEVEL
    {
        UNDEFINED_LEVEL = -1,
        PATIENT_LEVEL = 0,
        STUDY_LEVEL = 1,
        SERIES_LEVEL = 2,
        IMAGE_LEVEL = 3
    }

    /// <summary>
    /// SQL_ENGINE_TOTAL equals the number of engine values before it (0 to 3). It can bound a loop
    /// or array indexed by engine rather than naming an engine of its own.
    /// </summary>
    public enum SQL_ENGINE_TYPE
    {
        SQL_ENGINE_ANSI = 0,
        SQL_ENGINE_JET = 1,
        SQL_ENGINE_SQL_SERVER = 2,
        SQL_ENGINE_MYSQL = 3,
        SQL_ENGINE_TOTAL = 4
    }

    /// <summary>
    /// Coclass for database settings; with ClassInterfaceType.None no class interface is generated, so
    /// members are reached through the declared interfaces.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("8F5C3135-0E79-41D9-84A6-61CFCA8C0391"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class SettingsClass : ICDRDataSettingsDB, Settings
    {
        /// <summary>
        /// These methods are virtual extern with no managed body. Constructing SettingsClass with
        /// new creates the native object from the class GUID, which FCanCreate permits, and each
        /// call here is forwarded to that object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e9)]
        public virtual extern void ShowDialog();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ea)]
        public virtual extern void LoadSettings();
        [DispId(0x3eb), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveSettings();
    }
}
