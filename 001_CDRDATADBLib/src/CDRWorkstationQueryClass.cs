/*
 * Exposes a native COM workstation query to .NET in the same shape as the volume query: DoQuery
 * returns an int, GetData fetches an item by index and Clear resets it.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7BF86AB7-195B-11D5-81B0-00B0D0403E92")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CDRWorkstationQueryClass : CDRWorkstationQuery, ICDRWorkstationQuery
	{
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1100)]
		public virtual extern int DoQuery();
		
		/// <summary>
		/// The result is an untyped IDispatch object that callers must cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1102)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetData([In()] int nIndex);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1103)]
		public virtual extern void Clear();
	}
}
