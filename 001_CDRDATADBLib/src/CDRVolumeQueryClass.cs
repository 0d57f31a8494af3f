/*
 * Exposes a native COM volume query to .NET. DoQuery returns an int, GetData fetches one result by
 * index and Clear resets it. Each call goes to the coclass named by the Guid.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A1C1BF77-ED80-11D5-8277-00B0D0403E92")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CDRVolumeQueryClass : CDRVolumeQuery, ICDRVolumeQuery
	{
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1100)]
		public virtual extern int DoQuery();
		
		/// <summary>
		/// The result arrives as an untyped IDispatch object, so callers must cast it to the
		/// interface they expect.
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
