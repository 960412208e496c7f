/*
 * Wraps an ArrayList of RecordRow with typed accessors and a non-generic IList view. The
 * object-typed IList members cast to RecordRow, so an item of another type throws
 * InvalidCastException. The IList indexer setter replaces an item by removing it and then
 * inserting at the same index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Design;
using TORTELIO.GKit.Web.Spreadsheet.Design;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// Collection of RecordRow items.
	/// </summary>
	[
	    ToolboxItem(false)
	]
	// The RecordRowCollection class represents a collection of RecordRow.
	public class RecordRowCollection: IList
	{
		public const string Copyright = ConstUtility.ConstForProductInfo.Copyright;
		private ArrayList _list;

		internal RecordRowCollection()
		{
			_list = new ArrayList();
		}

		public RecordRow this[int index]
		{
			get
			{
				return (RecordRow) _list[index];
			}
		}

		public int Count
		{
			get
			{
				if (_list != null)
				{
					return _list.Count;
				}
				else 
				{
					return 0;
				}
			}
		}

	    internal int	IndexOf(RecordRow row)
	 	{
			// Compares with Equals and returns -1 when the row is absent.
			return _list.IndexOf(row);
		}


		public int Add(RecordRow row)
		{
			_list.Add(row);
			// Returns the appended item's index, which is the count before the call.
			return (_list.Count -1);
		}

		public int AddAt(int index,RecordRow row)
		{
			// An index equal to Count appends, and the given index is returned unchanged.
			_list.Insert(index,row);
			return (index);
		}

		public void Remove(RecordRow row)
		{
			_list.Remove(row);
		}

		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}
		
		/// <summary>
		/// コレクションに存在する2つのアイテムのidIndexを相互に入れ替える。
		/// </summary>
		/// <param name="row1">コレクションに存在する1つめのアイテムのidIndex</param>
		/// <param name="row2">コレクションに存在する2つめのアイテムのidIndex</param>
		public void Swap(int row1, int row2)
		{
			if (row1 == row2)			// 値が等しければ
				return;					// なにもしない

			// コレクションに適正なindexが指定されているかをチェック
			if (Math.Min(row1,row2) < 0 || Math.Max(row1,row2) >= _list.Count)
			{
				return;					// コレクションの範囲外であれば、なにもしない
			}

			if(_list.Count > 1)			// さらに、アイテム数が２以上であれば
			{
				// Exchanges through a temporary, so Swap(0, 2) on [a, b, c] gives [c, b, a].
				RecordRow	temp = (RecordRow)_list[row1];
				_list[row1] = _list[row2];
				_list[row2] = temp;
			}
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		object IList.this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				// The removal shifts later items down and the insert shifts them back, so setting
				// index 1 to x in [a, b, c] gives [a, x, c].
				RemoveAt(index);
				AddAt(index,(RecordRow) value);
			}
		}

		void IList.Insert(int index, Object o)
		{
			AddAt(index,(RecordRow) o);
		}
		void IList.Remove(Object o)
		{
			Remove((RecordRow) o);
		}

		bool IList.Contains(Object o)
		{
			return _list.Contains((RecordRow) o);
		}

		int IList.IndexOf(Object o)
		{
			return _list.IndexOf((RecordRow) o);
		}

		int IList.Add(Object o)
		{
			return Add((RecordRow) o);
		}

		bool IList.IsFixedSize 
		{
			get 
			{
				return false;
			}
		}

		public bool IsSynchronized 
		{
			get 
			{
				return false;
			}
		}

		public void CopyTo(Array array,int index) 
		{
			IEnumerator enumerator = GetEnumerator();
			// Items are written in list order starting at index. Array.SetValue throws if the
			// array runs out of room.
			while (enumerator.MoveNext())
				array.SetValue(enumerator.Current,index++);
		}

		public object SyncRoot 
		{
			get 
			{
				return this;
			}
		}

		public IEnumerator GetEnumerator() 
		{
			return _list.GetEnumerator();
		}
	}
}
