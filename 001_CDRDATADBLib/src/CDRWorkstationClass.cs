/*
 * Exposes a native COM workstation record to .NET, forwarding AddNew, Update, Delete and Clear to
 * the coclass named by the Guid. The bool results come straight from the native object, and no
 * managed code inspects them.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7BF86AB5-195B-11D5-81B0-00B0D0403E92")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CDRWorkstationClass : CDRWorkstation, ICDRWorkstation
	{
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1100)]
		public virtual extern bool AddNew();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1101)]
		public virtual extern bool Update();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1102)]
		public virtual extern bool Delete();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1103)]
		public virtual extern void Clear();
	}
}
