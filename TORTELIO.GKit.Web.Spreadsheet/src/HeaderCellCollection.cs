using System;
using System.Collections;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// テーブルに表示されるヘッダーセルのコレクションを表します。
	/// </summary>
	public class HeaderCellCollection : IList
	{
		/// <summary>
		/// 著作権を表示します。
		/// </summary>
		public const string Copyright = "All Right Reserved, Copyright Northwind Works 2005-2010";

		#region メンバー

		private ArrayList _list;

		#region 構築

		/// <summary>
		/// HeaderCellCollection クラスの新しいインスタンスを初期化します。
		/// </summary>
		public HeaderCellCollection()
		{
			_list = new ArrayList();
		}

		#endregion
		#endregion
		#region プロパティ

		/// <summary>
		/// 指定したインデックスにある要素を取得します。
		/// </summary>
		public HeaderCell this[int index]
		{
			get
			{
				return (HeaderCell)_list[index];
			}
		}

		/// <summary>
		/// コレクションの要素数を取得します。
		/// </summary>
		public int Count
		{
			get
			{
				if (_list != null)
				{
					return _list.Count;
				}
				return 0;
			}
		}
		#endregion
		#region メソッド

		/// <summary>
		/// 指定した要素のインデックスを返します。
		/// </summary>
		/// <param name="cell">要素</param>
		internal int IndexOf(HeaderCell cell)
		{
			return _list.IndexOf(cell);
		}

		/// <summary>
		/// コレクションに要素を追加します。
		/// </summary>
		/// <param name="cell">要素</param>
		public int Add(HeaderCell cell)
		{
			_list.Add(cell);
			return _list.Count - 1;
		}

		/// <summary>
		/// コレクションの指定された位置に要素を追加します。
		/// </summary>
		/// <param name="index">追加位置</param>
		/// <param name="cell">要素</param>
		public int AddAt(int index, HeaderCell cell)
		{
			_list.Insert(index, cell);
			return index;
		}

		/// <summary>
		/// コレクションから要素を削除します。
		/// </summary>
		/// <param name="cell">要素</param>
		public void Remove(HeaderCell cell)
		{
			_list.Remove(cell);
		}

		/// <summary>
		/// コレクションから要素を削除します。
		/// </summary>
		/// <param name="index">要素インデックス</param>
		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		/// <summary>
		/// 指定した位置の要素を入れ替えます。
		/// </summary>
		/// <param name="index1">要素1のインデックス</param>
		/// <param name="index2">要素2のインデックス</param>
		public void Swap(int index1, int index2)
		{
			if (index1 == index2)
			{
				return;
			}
			if (Math.Min(index1, index2) < 0 ||
				Math.Max(index1, index2) >= _list.Count)
			{
				return;
			}
			HeaderCell temp = (HeaderCell)_list[index1];
			_list[index1] = _list[index2];
			_list[index2] = temp;
		}

		/// <summary>
		/// コレクションからすべての要素を削除します。
		/// </summary>
		public void Clear()
		{
			_list.Clear();
		}
		#endregion
		#region IList のメンバー

		/// <summary>
		/// IList が読み取り専用かどうかを示す値を取得します。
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
				RemoveAt(index);
				AddAt(index, (HeaderCell)value);
			}
		}

		void IList.Insert(int index, object o)
		{
			AddAt(index, (HeaderCell)o);
		}

		void IList.Remove(object o)
		{
			_list.Remove((HeaderCell)o);
		}

		bool IList.Contains(object o)
		{
			return _list.Contains((HeaderCell)o);
		}

		int IList.IndexOf(object o)
		{
			return _list.IndexOf((HeaderCell)o);
		}

		int IList.Add(object o)
		{
			return Add((HeaderCell)o);
		}

		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// ICollection へのアクセスが同期されている (スレッド セーフである)かどうかを示す値を取得します。
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// このコレクション全体を配列にコピーします。
		/// </summary>
		/// <param name="array">コピー先の配列</param>
		/// <param name="index">コピーを開始するインデックス</param>
		public void CopyTo(Array array, int index)
		{
			IEnumerator e = GetEnumerator();
			while (e.MoveNext())
			{
				array.SetValue(e.Current, index++);
			}
		}

		/// <summary>
		/// ICollection へのアクセスを同期するために使用できる、オブジェクトを取得します。
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// このコレクションを反復処理する列挙子を返します。
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		#endregion
	}
}
