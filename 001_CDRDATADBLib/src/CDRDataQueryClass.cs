/*
 * Exposes a COM query object to .NET code and relays the events it raises back to managed
 * handlers. CDRDataQueryClass has no managed bodies: each extern member is an internal call that
 * the runtime routes to the COM object registered under the class's GUID, using the dispatch IDs
 * and marshaling rules in the attributes. Results cross the boundary as VARIANTs, IDispatch
 * objects, BSTR strings or ints. The sink helper implements the event interface and forwards each
 * ProcessMatch call to a stored delegate, so a managed handler decides the bool that goes back to
 * the COM caller.
 */
#pragma warning disable 1591

namespace CDRDATADBLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// DispInterface DICDRDataQueryEvents wrapper class
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class DICDRDataQueryEvents_SinkHelper : DICDRDataQueryEvents
    {
        /// <summary>
        /// Handler that receives each ProcessMatch notification; it stays null until something
        /// assigns it, and while null every match is answered with false.
        /// </summary>
        public DICDRDataQueryEvents_ProcessMatchEventHandler m_ProcessMatchDelegate;
        /// <summary>
        /// Integer the constructor sets to 0; nothing in this class reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Returns the delegate's answer for pData, or false when no delegate is set; the
        /// &amp;&amp; short-circuits, so a null delegate is never invoked.
        /// </summary>
        public bool ProcessMatch(object pData)
        {
            return ((m_ProcessMatchDelegate != null) && m_ProcessMatchDelegate(pData));
        }

        /// <summary>
        /// Internal, so only code in this assembly can create sink helpers; both fields start at
        /// their empty values.
        /// </summary>
        internal DICDRDataQueryEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ProcessMatchDelegate = null;
        }
    }

    /// <summary>
    /// ComImport with the GUID makes `new CDRDataQueryClass()` create the registered COM object.
    /// ClassInterfaceType.None means no class interface is generated, so the object is reached only
    /// through the listed interfaces. ComSourceInterfaces names DICDRDataQueryEvents as the
    /// interface the object raises events on.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("C55636D8-FC43-11D4-819B-00B0D0403E92")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(CDRDATADBLib.DICDRDataQueryEvents))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CDRDataQueryClass : ICDRDataQuery, CDRDataQuery, DICDRDataQueryEvents_Event, ICDRDataQueryDB, global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the standard ID for a COM enumerator. The custom marshaler turns the
        /// returned IEnumVARIANT into an IEnumerator, which lets a foreach loop run over the
        /// object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Runs on the COM object through the dispatch ID below; like every extern member here, it
        /// has no managed body.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1100)]
        public virtual extern void Clear();

        /// <summary>
        /// SearchLevel is passed as a VARIANT because of UnmanagedType.Struct. It is optional on
        /// the COM side, but C# callers must still supply an argument, for example Type.Missing to
        /// leave it out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1101)]
        public virtual extern int DoQuery([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object SearchLevel);

        /// <summary>
        /// The int index goes in as-is, and the result comes back as an IDispatch object that
        /// callers must cast or use late-bound.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1102)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetData([global::System.Runtime.InteropServices.In] int nIndex);

        /// <summary>
        /// Takes no arguments and returns an IDispatch object from the COM side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1103)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object ShowDialog();

        /// <summary>
        /// Takes the same optional VARIANT SearchLevel as DoQuery and returns an int from the COM
        /// side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1104)]
        public virtual extern int DoRetrieval([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object SearchLevel);

        /// <summary>
        /// Takes the same optional VARIANT SearchLevel and returns an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1105)]
        public virtual extern int DoWorklist([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object SearchLevel);

        /// <summary>
        /// Returns an IDispatch object, like ShowDialog.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1106)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object ShowWorklist();

        /// <summary>
        /// pPatient must be an object that can be marshaled as IDispatch; SearchLevel is the same
        /// optional VARIANT as in DoQuery.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1107)]
        public virtual extern int DoQueryWithPatient([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPatient, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object SearchLevel);

        /// <summary>
        /// pStudy must be marshaled as IDispatch; SearchLevel is the same optional VARIANT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1108)]
        public virtual extern int DoQueryWithStudy([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pStudy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object SearchLevel);

        /// <summary>
        /// pSeries must be marshaled as IDispatch; SearchLevel is the same optional VARIANT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1109)]
        public virtual extern int DoQueryWithSeries([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSeries, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object SearchLevel);

        /// <summary>
        /// Has no DispId attribute, unlike the other methods. The BSTR it returns is converted to a
        /// managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetNextFileName();

        /// <summary>
        /// Dispatch ID 1 belongs to ProcessMatch on the event source interface. Handlers use the
        /// same delegate type as the sink helper's field, and the bool they return is what the COM
        /// object receives.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern event DICDRDataQueryEvents_ProcessMatchEventHandler ProcessMatch;

        /// <summary>
        /// Both the getter and the setter marshal the value as a BSTR.
        /// </summary>
        public virtual extern string DataFilter
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both directions marshal as a BSTR.
        /// </summary>
        public virtual extern string SortOrder
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both directions marshal as a BSTR.
        /// </summary>
        public virtual extern string FieldList
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}

#pragma warning restore 1591
