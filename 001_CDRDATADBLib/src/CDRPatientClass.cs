/*
 * Exposes a native COM patient record to .NET. The runtime creates the object named by the class
 * Guid, and each extern member has no managed body, so every call is forwarded to that object's
 * ICDRPatientDB or ICDRPatient implementation. FCanCreate lets callers construct it with new, and
 * CreateStudy returns a CDRStudy interface, which links a patient to its studies.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("0DEB9687-F784-11D4-8197-00B0D0403E92")]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CDRPatientClass : CDRPatient, ICDRPatientDB, ICDRPatient
	{
		
		/// <summary>
		/// The DispId values let late-bound IDispatch callers reach these members, so they must
		/// keep matching the COM type library.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1100)]
		public virtual extern bool AddNew();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1101)]
		public virtual extern bool Update();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1112)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CDRStudy CreateStudy();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1114)]
		public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] CDRPatient pPatient);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1115)]
		public virtual extern bool IsSameAs([In()] [MarshalAs(UnmanagedType.Interface)] CDRPatient pPatient);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1116)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Read([In()] int RecordNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetPatientRootPath();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Delete([In()] bool bDeleteFlag, [In()] bool bRecurse);

		/// <summary>
		/// Callers that omit bDeleteImages pass 1, because the flag is an int rather than a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Purge([In()] int bDeleteImages = 1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsDeleted();
	}
}
