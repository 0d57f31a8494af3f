// Stands in for the C++/CLI gcroot copy constructor (Module1.CopyGCRoot) and destructor
// (DestroyGCRoot) that SlotHandle calls: a slot holds a GCHandle as a 32-bit int.
using System;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    /// <summary>
    /// Copy a slot: a new handle to the same object
    /// </summary>
    internal static void CopyGCRoot(SlotHandle* slot, SlotHandle* source)
    {
        object target = GCHandle.FromIntPtr(new IntPtr(*(int*)source)).Target;
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt32();
    }

    /// <summary>
    /// Free a slot's handle
    /// </summary>
    internal static void DestroyGCRoot(SlotHandle* slot)
    {
        GCHandle.FromIntPtr(new IntPtr(*(int*)slot)).Free();
    }
}
