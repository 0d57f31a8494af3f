// Stands in for the list behaviour of the image server's note and change lists: a managed list
// that holds, counts, indexes (from 1, as the server's lists are), replaces and removes its items.
namespace CDRDATADBLib
{
    using System.Collections;
    using System.Collections.Generic;

    public abstract class CDRItemList<TItem>
    {
        private readonly List<TItem> m_Items = new List<TItem>();

        public string ImageUID { get; set; }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public TItem this[int Index]
        {
            get { return m_Items[Index - 1]; }
            set { m_Items[Index - 1] = value; }
        }

        public void Add(TItem Item)
        {
            m_Items.Add(Item);
        }

        public void Remove(int Index)
        {
            m_Items.RemoveAt(Index - 1);
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
    }
}
