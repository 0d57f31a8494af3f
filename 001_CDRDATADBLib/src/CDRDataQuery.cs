/*
 * Exposes a COM query object's three string properties to managed code, and lets managed handlers
 * subscribe to its ProcessMatch event through COM connection points. Calls on the query interface
 * go straight to the COM object, with strings marshaled as BSTRs. The event provider wraps the
 * object's IConnectionPointContainer. The first handler added looks up the connection point, each
 * added handler is advised as its own sink with a cookie, and removing the last handler unadvises
 * and releases the point. Dispose or finalization unadvises any sinks still connected, and a
 * sequential two-int struct is declared for native layout.
 */
namespace CDRDATADBLib
{
    /// <summary>
    /// With CoClass on a ComImport interface, `new CDRDataQuery()` creates a CDRDataQueryClass
    /// instance and hands it back typed as this interface, so callers never name the class.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(global::CDRDATADBLib.CDRDataQueryClass))]
    [global::System.Runtime.InteropServices.GuidAttribute("5F9B3C96-B4D5-47AB-BAA3-C1FD8E457AAC")]
    public interface CDRDataQuery : global::CDRDATADBLib.DICDRDataQuery
    {
    }
    
    /// <summary>
    /// Declared IUnknown-based, so managed calls bind by vtable slot in declaration order;
    /// reordering these properties would call the wrong slots, while the DispIds only serve
    /// late-bound callers.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.GuidAttribute("EDFB812B-BF60-43BB-95B2-8B036E8727BA")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface DICDRDataQuery
    {
        /// <summary>
        /// Getter and setter share DispId 1 as one property. The InternalCall and Runtime
        /// attributes mean there is no managed body, so the runtime forwards each access to the COM
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string DataFilter {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string SortOrder {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        string FieldList {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
    }
    
    /// <summary>
    /// Names the source interface and the provider type, so the runtime builds a
    /// DICDRDataQueryEvents_EventProvider to handle attaching handlers to ProcessMatch.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(global::CDRDATADBLib.DICDRDataQueryEvents_SourceInterface), typeof(global::CDRDATADBLib.DICDRDataQueryEvents_EventProvider))]
    [global::System.Runtime.InteropServices.GuidAttribute("F2956321-A829-447B-9CB4-7BF24F87C07A")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    internal interface DICDRDataQueryEvents_Event
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        event global::CDRDATADBLib.DICDRDataQueryEvents_ProcessMatchEventHandler ProcessMatch;
    }
    
    [global::System.Runtime.InteropServices.GuidAttribute("F2956321-A829-447B-9CB4-7BF24F87C07A")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    internal interface DICDRDataQueryEvents_SourceInterface
    {
        /// <summary>
        /// Cancel is an optional in/out reference, so a handler can assign it and the value is
        /// marshaled back to the event source when the call returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ProcessMatch(int Uid, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object uids, [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref object Cancel);
    }
    
    internal sealed class DICDRDataQueryEvents_EventProvider : global::CDRDATADBLib.DICDRDataQueryEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and read only by Init to find the connection point.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler; it is null before the first add and after the last
        /// remove or UnadviseAll.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; the add accessor checks it to decide whether Init must run
        /// first.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // The connection point is found by this fixed GUID, not by the event interface GUID
            // declared above.
            global::System.Guid connectionPointGuid = new global::System.Guid("3281EBF3-FB86-11D4-819A-00B0D0403E92");
            this.m_ConnectionPointContainer.FindConnectionPoint(ref connectionPointGuid, out pConnectionPoint);
            this.m_ConnectionPoint = pConnectionPoint;
            // Init runs again after the last handler has been removed, so the list is created anew
            // each time the point is reconnected.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        public event global::CDRDATADBLib.DICDRDataQueryEvents_ProcessMatchEventHandler ProcessMatch
        {
            add
            {
                // Locking on the provider serializes add, remove and UnadviseAll against each
                // other.
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // Each handler gets its own sink, so adding the same delegate twice advises
                    // two sinks and each remove detaches only one.
                    global::CDRDATADBLib.DICDRDataQueryEvents_SinkHelper sinkHelper = new global::CDRDATADBLib.DICDRDataQueryEvents_SinkHelper();
                    // Advise writes the cookie straight into the helper's field; remove needs that
                    // cookie to unadvise this sink.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_ProcessMatchDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // limit is the count before any removal, so limit of 1 at the check below
                        // means the list is now empty. With three handlers, removing one leaves
                        // two and the point stays connected; with one, everything is released.
                        int index = 0, limit = this.m_aEventSinkHelpers.Count;
                        if (0 < limit)
                        {
                            do
                            {
                                global::CDRDATADBLib.DICDRDataQueryEvents_SinkHelper sinkHelper = ((global::CDRDATADBLib.DICDRDataQueryEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                                // Delegate equality compares target and method, so a fresh
                                // delegate to the same method on the same object matches. The loop
                                // stops at the first match, and an unmatched value changes
                                // nothing.
                                if ((sinkHelper.m_ProcessMatchDelegate != null) && sinkHelper.m_ProcessMatchDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (limit == 1)
                                    {
                                        global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                            }
                            while (index < limit);
                        }
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// The object must implement IConnectionPointContainer; if it does not, the cast throws
        /// InvalidCastException here, before any handler is added.
        /// </summary>
        public DICDRDataQueryEvents_EventProvider(object pointContainer)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pointContainer));
        }
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void UnadviseAll()
        {
            global::System.Threading.Monitor.Enter(this);
            // An exception from Unadvise or the release ends the loop and is swallowed, leaving
            // both fields as they were; nothing escapes to Dispose or the finalizer.
            try
            {
                // If the provider was never connected or was already released, nothing happens, so
                // calling this more than once is harmless.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (global::CDRDATADBLib.DICDRDataQueryEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (global::System.Exception)
            {
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Runs only when Dispose was not called, so connections still advised at collection are
        /// unadvised here.
        /// </summary>
        ~DICDRDataQueryEvents_EventProvider()
        {
            this.UnadviseAll();
        }
        public void Dispose()
        {
            this.UnadviseAll();
            // Cleanup is already done, so the finalizer is suppressed and UnadviseAll does not run
            // a second time.
            global::System.GC.SuppressFinalize(this);
        }
    }
}
namespace CDRDATADBLib
{
    /// <summary>
    /// Sequential layout keeps EventFields then Uid in declared order, two 4-byte ints, 8 bytes in
    /// total, as the native side expects.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct __MIDL___MIDL_itf_DREAPTypes_0000_0001_0001
    {
        public int EventFields;
        public int Uid;
    }
}
