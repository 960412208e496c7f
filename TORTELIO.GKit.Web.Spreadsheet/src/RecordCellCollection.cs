/*
 * A list of RecordCell entries backed by an ArrayList. Public typed methods and explicit IList
 * members both cast to RecordCell, so passing any other object type throws InvalidCastException
 * instead of being stored. Order is kept as inserted; Swap silently ignores indices that are equal
 * or out of range.
 */
using System;
using System.Collections;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// レコード行の各セルのコレクションです
	/// </summary>
	public class RecordCellCollection : IList
	{
		public const string Copyright = "All Right Reserved, Copyright Example Co. 2005-2010";

		internal RecordCellCollection()
		{
			_list = new ArrayList();
		}

		private ArrayList _list;

		/// <summary>
		///行のレコード部の列を取得
		/// </summary>
		public RecordCell this[int index]
		{
			get
			{
				return (RecordCell) _list[index];
			}
		}

		/// <summary>
		/// 数を取得
		/// </summary>
		public int Count
		{
			get
			{
				// The null branch makes Count return 0 rather than throw, though the constructor
				// always creates the list.
				if ( _list != null )
				{
					return _list.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		internal int IndexOf( RecordCell cell )
		{
			return _list.IndexOf( cell );
		}

		/// <summary>
		/// 行のレコード部の列に要素を追加
		/// </summary>
		/// <param name="cell"></param>
		public int Add( RecordCell cell )
		{
			_list.Add( cell );
			// Returns the new element's index. For example, adding to a list of 2 makes it 3 long
			// and returns 2.
			return _list.Count - 1;
		}

		/// <summary>
		/// 行のレコード部の列の指定した添え字の場所に要素を入れます
		/// </summary>
		/// <param name="index"></param>
		/// <param name="cell"></param>
		public void AddAt( int index, RecordCell cell )
		{
			_list.Insert( index, cell );
		}

		/// <summary>
		/// 行のレコード部の列から要素を削除
		/// </summary>
		/// <param name="cell"></param>
		public void Remove( RecordCell cell )
		{
			_list.Remove( cell );
		}

		/// <summary>
		/// 行のレコード部の列の指定した添え字にある要素を削除
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt( int index )
		{
			_list.RemoveAt( index );
		}

		/// <summary>
		/// 行のレコード部の列の指定した添え字の要素を、指定した添え字の要素と入れ替え
		/// </summary>
		/// <param name="index1"></param>
		/// <param name="index2"></param>
		public void Swap( int index1, int index2 )
		{
			// Returns with nothing changed when the indices are equal or either one is out of
			// range. For example, with 3 cells Swap(0, 5) or Swap(-1, 2) does nothing and raises
			// no error.
			if ( index1 == index2 ) return;

			// どちらかがコレクションからはみ出してないかを確認。
			if ( Math.Min( index1, index2 ) < 0 || Math.Max( index1, index2 ) >= _list.Count ) return;

			RecordCell temp = (RecordCell) _list[index1];
			_list[index1] = _list[index2];
			_list[index2] = temp;
		}

		/// <summary>
		/// 行のレコード部の列の全要素を所有しないようにします
		/// </summary>
		public void Clear()
		{
			_list.Clear();
		}
		
		/// <summary>
		/// オブジェクトがReadOnlyかどうか取得
		/// </summary>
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
				// Replacement is a removal followed by an insert at the same index, so an index
				// equal to Count throws from RemoveAt.
				RemoveAt( index );
				AddAt( index, (RecordCell)value );
			}
		}

		void IList.Insert( int index, object o )
		{
			AddAt( index, (RecordCell)o );
		}

		void IList.Remove( object o )
		{
			// The cast runs before the lookup, so removing an object of another type throws
			// instead of doing nothing.
			_list.Remove( (RecordCell)o);
		}

		bool IList.Contains( object o )
		{
			return _list.Contains( (RecordCell)o );
		}

		int IList.IndexOf( object o )
		{
			return _list.IndexOf( (RecordCell)o );
		}

		int IList.Add( object o )
		{
			return Add( (RecordCell)o );
		}

		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// オブジェクトが同期されているかどうか取得
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 指定した添え字から始まる配列にコレクションの全要素をコピーします
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( Array array, int index )
		{
			IEnumerator enumerator = GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				// Writes the elements one by one starting at index. An array too short for all of
				// them throws from SetValue partway through.
				array.SetValue( enumerator.Current, index++ );
			}
		}

		/// <summary>
		/// オブジェクトをデフォルト側からアクセスする場合のルート
		/// </summary>
		public object SyncRoot
		{
			get
			{
				// Locking uses the collection itself as the sync object.
				return this;
			}
		}

		/// <summary>
		/// イテレータ取得
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}
	}
}
