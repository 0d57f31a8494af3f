// Stands in for the image server's note list and note item (coclasses CDRNoteList and
// CDRNoteItem), whose class identities are not known: managed objects behind 001's ICDRNoteList
// and ICDRNoteItem, so that `new CDRNoteList()` and `new CDRNoteItemClass()` work.
namespace CDRDATADBLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8FB66F6E-9326-4F4B-B661-8981FDC16D80"), CoClass(typeof(CDRNoteListClass))]
    public interface CDRNoteList : ICDRNoteList
    {
    }

    [ComImport, Guid("1A751EA1-C6F4-4395-9888-AD9042685F00"), CoClass(typeof(CDRNoteItemClass))]
    public interface CDRNoteItem : ICDRNoteItem
    {
    }

    public class CDRNoteListClass : CDRItemList<ICDRNoteItem>, CDRNoteList
    {
        /// <summary>
        /// Appends a copy of each of the other list's notes; callers clear the list first.
        /// </summary>
        public void CopyFrom(ICDRNoteList NoteList)
        {
            int count = NoteList.Count;
            for (int i = 1; i <= count; i++)
            {
                CDRNoteItem item = new CDRNoteItemClass();
                item.CopyFrom(NoteList[i]);
                Add(item);
            }
        }
    }

    public class CDRNoteItemClass : CDRNoteItem
    {
        public DateTime NoteDate { get; set; }

        public string UserName { get; set; }

        public string NoteText { get; set; }

        public short XCoord { get; set; }

        public short YCoord { get; set; }

        public void CopyFrom(ICDRNoteItem pItem)
        {
            NoteDate = pItem.NoteDate;
            UserName = pItem.UserName;
            NoteText = pItem.NoteText;
            XCoord = pItem.XCoord;
            YCoord = pItem.YCoord;
        }
    }
}
