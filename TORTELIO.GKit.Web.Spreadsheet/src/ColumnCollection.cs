/*
 * Wraps an ArrayList of Column objects behind IList, adding a typed indexer, Add, AddAt and
 * Remove, plus Swap to exchange two entries. The untyped IList members cast to Column and then
 * delegate to the typed ones, so a non-Column argument fails with an InvalidCastException before
 * it reaches the list. Instances are created only inside this assembly, and the backing list is
 * never replaced after construction.
 */
using System;
using System.Collections;

namespace TORTELIO.GKit.Web.Spreadsheet
{
    /// <summary>
    /// This class defines the column collection used to Register Columns.
    /// </summary>
    public class ColumnCollection : IList
    {
		/// <summary>
		///  Copyright
		/// </summary>
		public const string Copyright = "All Right Reserved, Copyright Example Engineering Limited 2005-2010";

        /// <summary>
        /// The backing store is created in the constructor and holds items in insertion order.
        /// </summary>
        private ArrayList _list;

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        internal ColumnCollection()
        {
            _list = new ArrayList();
        }

        /// <summary>
        /// This method is the indexer for this collection.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Column this[int index] 
        {
            get
            {
                // Read-only typed access; replacing an item goes through the IList indexer, and an
                // out-of-range index throws from ArrayList.
                return (Column)_list[index];
            }
        }

        /// <summary>
        /// This method adds a new column to the collection.
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public int Add(Column col)
        {
            _list.Add(col);
            // Returns the new item's position: adding to a list of two columns returns 2.
            // Duplicates and null are accepted without a check.
            return _list.Count - 1;
        }

        /// <summary>
        /// This method adds a new column at the passed in index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public int AddAt(int index, Column col)
        {
            // Insert shifts later items up one place; index may equal Count to append, but a
            // larger index throws.
            _list.Insert(index, col);
            return index;
        }

        /// <summary>
        /// This method swaps two columns in the collection.
        /// </summary>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        public void Swap(int index1, int index2)
        {
            // Swapping an item with itself changes nothing.
            if (index1 == index2)
            {
                return;
            }

            // Out-of-range indexes are ignored silently instead of throwing; for example, Swap(0,
            // 5) on three columns changes nothing.
            if (Math.Min(index1, index2) < 0 || Math.Max(index1, index2) >= _list.Count)
            {
                return;
            }
            
            if (_list.Count > 1)
            {
                // Exchanges the two entries through a temporary, so Swap(0, 2) on [A, B, C] gives
                // [C, B, A].
                Column temp = (Column)_list[index1];
                _list[index1] = _list[index2];
                _list[index2] = temp;
            }
        }

        #region IList implementation

        /// <summary>
        /// This method states whether the collection is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// This method passes the indexer to the list.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                // Replacement is a remove followed by an insert at the same index, so the new item
                // lands where the old one was. The index must be below Count, or RemoveAt throws.
                RemoveAt(index);
                AddAt(index, (Column)value);
            }
        }

        /// <summary>
        /// Inserts a column at the passed in index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="o"></param>
        void IList.Insert(int index, object o)
        {
            this.AddAt(index, (Column)o);
        }

        /// <summary>
        /// Removes a column from the collection.
        /// </summary>
        /// <param name="o"></param>
        void IList.Remove(object o)
        {
            // ArrayList.Remove drops only the first matching entry and does nothing if the column
            // is absent.
            this.Remove((Column)o);
        }

        /// <summary>
        /// States whether the collection contains the column.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        bool IList.Contains(object o)
        {
            // ArrayList.Contains matches items by Equals.
            return _list.Contains((Column)o);
        }

        /// <summary>
        /// This method states whether the list is fixed size.
        /// </summary>
        bool IList.IsFixedSize
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// This method clears the collection.
        /// </summary>
        public void Clear()
        {
            this._list.Clear();
        }

        /// <summary>
        /// This method removes an item based on the column.
        /// </summary>
        /// <param name="col"></param>
        public void Remove(Column col)
        {
            this._list.Remove(col);
        }

        /// <summary>
        /// This method removes an item based on the index in the collection.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        /// <summary>
        /// This method gets the index of a column in the collection.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        int IList.IndexOf(object o)
        {
            // Returns -1 when the column is not in the list.
            return _list.IndexOf((Column)o);
        }

        /// <summary>
        /// This method adds an item to the collection.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        int IList.Add(object o)
        {
            return this.Add((Column)o);
        }


        #region ICollection implementation

        /// <summary>
        /// This method states that the collection is not synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// This method gets the count of the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return (_list == null) ? 0 : _list.Count;
            }
        }

        /// <summary>
        /// This method copies the collection to an array.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(Array array, int index)
        {
            // Copies items in list order into consecutive array slots, starting at index; the
            // array must have room for Count items from that position.
            IEnumerator e = this.GetEnumerator();
            while (e.MoveNext())
            {
                array.SetValue(e.Current, index++);
            }
        }

        /// <summary>
        /// This method returns the collection itself as the SyncRoot.
        /// </summary>
        public object SyncRoot
        {
            // The collection itself serves as SyncRoot, and IsSynchronized is false, so callers
            // sharing it across threads must lock on SyncRoot themselves.
            get { return this; }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Retrieves the enumerator for the list.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // The ArrayList enumerator throws InvalidOperationException if the list changes during
            // enumeration, so removals must wait until the loop ends.
            return this._list.GetEnumerator();
        }

        #endregion
    }
}
