// Stands in for the image server's change list and change item (coclasses CDRChangeList and
// CDRChangeItem), whose class identities are not known: managed objects behind 001's
// ICDRChangeList and ICDRChangeItem, so that `new CDRChangeListClass()` and `new CDRChangeItem()`
// work.
namespace CDRDATADBLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AB5B3503-C573-48AA-AA65-82022BEEC885"), CoClass(typeof(CDRChangeListClass))]
    public interface CDRChangeList : ICDRChangeList
    {
    }

    [ComImport, Guid("03D1EA74-53FA-4842-BB9F-7A46732B7F64"), CoClass(typeof(CDRChangeItemClass))]
    public interface CDRChangeItem : ICDRChangeItem
    {
    }

    public class CDRChangeListClass : CDRItemList<ICDRChangeItem>, CDRChangeList
    {
        /// <summary>
        /// Appends a copy of each of the other list's items; callers clear the list first.
        /// </summary>
        public void CopyFrom(ICDRChangeList ChangeList)
        {
            int count = ChangeList.Count;
            for (int i = 1; i <= count; i++)
            {
                CDRChangeItem item = new CDRChangeItemClass();
                item.CopyFrom(ChangeList[i]);
                Add(item);
            }
        }
    }

    /// <summary>
    /// One recorded operation; its data is kept byte for byte as a byte array of DataLength bytes.
    /// </summary>
    public class CDRChangeItemClass : CDRChangeItem
    {
        private byte[] m_Data;

        public string ChangeUID { get; set; }

        public DateTime ChangeDate { get; set; }

        public string UserName { get; set; }

        public short ChangeOp { get; set; }

        public int DataLength
        {
            get { return m_Data == null ? 0 : m_Data.Length; }
        }

        public object GetData()
        {
            return m_Data == null ? null : m_Data.Clone();
        }

        public void SetData(ref object pArray, int Length)
        {
            m_Data = null;
            if (pArray != null)
            {
                m_Data = new byte[Length];
                Buffer.BlockCopy((Array)pArray, 0, m_Data, 0, Length);
            }
        }

        public void CopyFrom(ICDRChangeItem pItem)
        {
            ChangeUID = pItem.ChangeUID;
            ChangeDate = pItem.ChangeDate;
            UserName = pItem.UserName;
            ChangeOp = pItem.ChangeOp;
            object itemData = pItem.GetData();
            SetData(ref itemData, pItem.DataLength);
        }
    }
}
