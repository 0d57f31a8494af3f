/*
 * Exposes a native COM database connection to .NET, whose extern members forward to the coclass
 * named by the Guid. OpenConnection and CloseConnection return nothing, and IsOpen reports the
 * state as a bool.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C57E7F67-641B-11D5-81F4-00B0D0403E92")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class DBConnOptClass : DBConnOpt, IDBConnOpt
	{
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void OpenConnection();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void CloseConnection();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern bool IsOpen();

		/// <summary>
		/// The SQL text crosses as a BSTR. The method returns nothing, so this call yields no
		/// result set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void ExecuteSQL([MarshalAs(UnmanagedType.BStr)] string sqlString);
	}
}
