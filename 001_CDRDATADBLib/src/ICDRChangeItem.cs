/*
 * Declares a dual COM interface for a change record. It holds a UID, a date, a user name, a short
 * operation code and a read-only data length. The payload is read and written as a VARIANT through
 * GetData and SetData, and CopyFrom takes another item.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Because this is a dual, ComImport interface, member order fixes the vtable slots, so members
	/// must not be reordered or inserted in the middle.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[Guid("03D1EA74-53FA-4842-BB9F-7A46732B7F64")]
	[ComImport()]
	public interface ICDRChangeItem
	{

		[DispId(1001)]
		string ChangeUID
		{
			[DispId(1001)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1001)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// A DateTime is marshalled as a COM DATE value.
		/// </summary>
		[DispId(1002)]
		DateTime ChangeDate
		{
			[DispId(1002)]
			get;
			[DispId(1002)]
			[param: In()]
			set;
		}
		
		[DispId(1003)]
		string UserName
		{
			[DispId(1003)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1003)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(1004)]
		short ChangeOp
		{
			[DispId(1004)]
			get;
			[DispId(1004)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// DataLength has only a getter, so it can change only through the native object, for
		/// example through SetData.
		/// </summary>
		[DispId(1005)]
		int DataLength
		{
			[DispId(1005)]
			get;
		}
		
		/// <summary>
		/// UnmanagedType.Struct on an object means the payload is passed as a VARIANT.
		/// </summary>
		[DispId(1100)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetData();
		
		/// <summary>
		/// The array goes in as a VARIANT passed by reference, together with an explicit Length.
		/// </summary>
		[DispId(1101)]
		void SetData([In()] [MarshalAs(UnmanagedType.Struct)] ref object pArray, [In()] int Length);
		
		[DispId(1102)]
		void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] ICDRChangeItem pItem);
	}
}
