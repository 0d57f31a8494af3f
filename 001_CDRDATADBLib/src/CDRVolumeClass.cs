/*
 * Exposes a native COM volume record to .NET, forwarding every extern call to the coclass named by
 * the Guid. Records are loaded by number with Read or through ReadDefault, changed with AddNew,
 * Update, Delete and Clear, and GetTotalImages returns an int count. Delete here takes no
 * arguments, unlike the patient, study and series wrappers.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A1C1BF75-ED80-11D5-8277-00B0D0403E92")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CDRVolumeClass : CDRVolume, ICDRVolume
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
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1104)]
		public virtual extern bool Read([In()] int VolumeNumber);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1105)]
		public virtual extern int GetTotalImages();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1106)]
		public virtual extern void SetDefault();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1107)]
		public virtual extern bool ReadDefault();
	}
}
