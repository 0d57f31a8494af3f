/*
 * Exposes a native COM study record to .NET; every extern member forwards to the coclass named by
 * the Guid. GetPatient returns the owning CDRPatient and CreateSeries returns a new child
 * CDRSeries, which places a study between patient and series. The add, update, copy, compare and
 * clear members use the same DispIds as the patient and series wrappers.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8A7CBB00-FE95-11D4-819D-00B0D0403E92")]
	[ComImport()]
	public class CDRStudyClass : CDRStudy, ICDRStudyDB, ICDRStudy
	{
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1010)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CDRPatient GetPatient();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1100)]
		public virtual extern bool AddNew();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1101)]
		public virtual extern bool Update();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1112)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CDRSeries CreateSeries();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1114)]
		public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] CDRStudy pStudy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1115)]
		public virtual extern bool IsSameAs([In()] [MarshalAs(UnmanagedType.Interface)] CDRStudy pStudy);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1116)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Read([In()] int RecordNumber);

		/// <summary>
		/// The native BSTR is marshalled into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetStudyRootPath();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Delete([In()] bool bDeleteFlag, [In()] bool bRecurse);

		/// <summary>
		/// Callers that omit bDeleteImages pass 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Purge([In()] int bDeleteImages = 1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsDeleted();
	}
}
