// Stands in for the list behaviour of the image server's note and change lists: a managed list
// that holds, counts, indexes (from 1, as the server's lists are), replaces and removes its items.
namespace CDRDATADBLib
{
    using System.Collections;
    using System.Collections.Generic;

    public abstract class CDRItemList<TItem>
    {
        private readonly List<TItem> items = new List<TItem>();

        public string ImageUID { get; set; }

        public int Count => items.Count;

        public TItem this[int Index]
        {
            get => items[Index - 1];
            set => items[Index - 1] = value;
        }

        public void Add(TItem Item) => items.Add(Item);

        public void Remove(int Index) => items.RemoveAt(Index - 1);

        public void Clear() => items.Clear();

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
