/*
 * Defines a dispatch-only COM event interface and a matching delegate, so managed code can receive
 * ProcessMatch callbacks carrying an IDispatch data object.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("3281EBF3-FB86-11D4-819A-00B0D0403E92")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport()]
	public interface DICDRDataQueryEvents
	{
		[DispId(1)]
		bool ProcessMatch([In()] [MarshalAs(UnmanagedType.IDispatch)] object pData);
	}
	
	/// <summary>
	/// This delegate mirrors the ProcessMatch signature, and ComVisible(false) keeps it out of the
	/// COM type library.
	/// </summary>
	[ComVisible(false)]
	public delegate bool DICDRDataQueryEvents_ProcessMatchEventHandler([In()] [MarshalAs(UnmanagedType.IDispatch)] object pData);
}
