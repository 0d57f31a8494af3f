/*
 * Exposes a native COM series record to .NET with no managed logic; each extern call goes to the
 * coclass named by the Guid. GetStudy returns the parent CDRStudy. CreateImage and CreateViewSet
 * return new child interfaces, so a series sits between a study and its images and view sets. This
 * class has no FCanCreate flag, unlike the patient wrapper.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8A7CBB01-FE95-11D4-819D-00B0D0403E92")]
	[ComImport()]
	public class CDRSeriesClass : CDRSeries, ICDRSeriesDB, ICDRSeries
	{
		
		/// <summary>
		/// The result comes back as a COM interface pointer. DispId 1010 is the same ID that
		/// CDRStudyClass.GetPatient uses for its parent lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1010)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CDRStudy GetStudy();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1100)]
		public virtual extern bool AddNew();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1101)]
		public virtual extern bool Update();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1112)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CDRImage CreateImage();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1114)]
		public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] CDRSeries pSeries);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1115)]
		public virtual extern bool IsSameAs([In()] [MarshalAs(UnmanagedType.Interface)] CDRSeries pSeries);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1116)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1117)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CDRViewSet CreateViewSet();

		/// <summary>
		/// Read, Delete, Purge and IsDeleted have no DispId attribute in this declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Read([In()] int RecordNumber);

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
