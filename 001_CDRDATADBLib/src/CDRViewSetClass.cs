/*
 * Wraps a native COM collection of view-set items. It can be enumerated with foreach, and it is
 * edited with Add, Remove and Clear. GetSeries returns the owning CDRSeries. Load takes a UID
 * string, Save returns a bool, and ImportDicom and ExportDicom each take a file name. All string
 * arguments cross the COM boundary as BSTRs.
 */
namespace CDRDATADBLib
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("AE698E00-A569-11D5-B008-605E51C19A15")]
	[ComImport()]
	public class CDRViewSetClass : CDRViewSet, ICDRViewSet, IEnumerable
	{
		
		/// <summary>
		/// DispId -4 is the standard COM DISPID_NEWENUM ID. The custom marshaler converts the
		/// returned IEnumVARIANT into a managed IEnumerator, which is what allows foreach over the
		/// items.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CDRSeries GetSeries();
		
		/// <summary>
		/// Add accepts any ICDRViewSetItem interface pointer, and Remove takes an int position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1120)]
		public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] ICDRViewSetItem pItem);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1121)]
		public virtual extern void Remove([In()] int Index);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1123)]
		public virtual extern void Clear();
		
		/// <summary>
		/// Unlike the other members, this parameter has no In attribute; an interface argument
		/// still defaults to being passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1124)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] CDRViewSet pViewSet);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1125)]
		public virtual extern bool ShowOrderDialog([In()] bool bFlip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1126)]
		public virtual extern bool Load([In()] [MarshalAs(UnmanagedType.BStr)] string UID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1127)]
		public virtual extern bool Save();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1128)]
		public virtual extern bool ImportDicom([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1129)]
		public virtual extern bool ExportDicom([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
	}
}
