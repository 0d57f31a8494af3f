/*
 * Note actions: undefined is -1, then insert through hide flags numbered 0 to 5.
 */
namespace ZoomControlWPF
{
    public enum NOTES_MODE
    {
        NOTE_UNDEFINED = -1,
        NOTE_INSERT,
        NOTE_DELETE,
        NOTE_EDIT,
        NOTE_LISTALL,
        NOTE_GLOBAL,
        NOTE_HIDEFLAGS
    }
}
