using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Design;
using TORTELIO.GKit.Web.Spreadsheet.Design;
using System.Collections.Generic;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// RecordItem のコレクション
	/// </summary>
	public class RecordItemCollection : IList
	{
		public const string Copyright = ConstUtility.ConstForProductInfo.Copyright;
		private ArrayList _list;

		internal RecordItemCollection()
		{
			_list = new ArrayList();
		}

		/// <summary>
		/// RecordItemCollectionを取得します。
		/// </summary>
		public RecordItem this[int index]
		{
			get
			{
				return (RecordItem) _list[index];
			}
		}

		/// <summary>
		/// RecordItemCollectionの件数を取得
		/// </summary>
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

		/// <summary>
		/// リストに RecordItem を追加
		/// </summary>
		public int Add(RecordItem item)
		{
			_list.Add(item);
			return (_list.Count -1);
		}

		/// <summary>
		/// リストの途中に RecordItem を追加
		/// </summary>
		public int AddAt(int index, RecordItem item)
		{
			_list.Insert(index, item);
			return (index);
		}

		/// <summary>
		/// リストから RecordItem を削除
		/// </summary>
		public void Remove(RecordItem item)
		{
			_list.Remove(item);
		}

		/// <summary>
		/// リストから RecordItem を削除
		/// </summary>
		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		/// <summary>
		/// リストから RecordItem を入替
		/// </summary>
		public void Swap(int index1, int index2)
		{
			// if the indexes are equal
			if (index1 == index2)
				return;
			// if out of list, check
			if (Math.Min(index1, index2) < 0 || Math.Max(index1, index2) >= _list.Count)
			{
				return;
			}
			// if more than two list items exist
			if (_list.Count > 1)
			{
				RecordItem temp = (RecordItem)_list[index1];
				_list[index1] = _list[index2];
				_list[index2] = temp;
			}
		}

		/// <summary>
		/// リストをクリアします。
		/// </summary>
		public void Clear()
		{
			_list.Clear();
		}

		/// <summary>
		/// 読込専用プロパティを取得します。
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
				AddAt(index, (RecordItem) value);
			}
		}

		/// <summary>
		/// リスト中に RecordItem を挿入
		/// </summary>
		void IList.Insert(int index, Object o)
		{
			AddAt(index, (RecordItem) o);
		}

		/// <summary>
		/// リスト中の RecordItem を削除
		/// </summary>
		void IList.Remove(Object o)
		{
			Remove((RecordItem) o);
		}

		/// <summary>
		/// リスト中に RecordItem が存在するかを調べる
		/// </summary>
		bool IList.Contains(Object o)
		{
			return _list.Contains((RecordItem) o);
		}

		/// <summary>
		/// リスト中にIndexを取得する。
		/// </summary>
		int IList.IndexOf(Object o)
		{
			return _list.IndexOf((RecordItem) o);
		}

		/// <summary>
		/// リストに RecordItem を追加
		/// </summary>
		int IList.Add(Object o)
		{
			return Add((RecordItem) o);
		}

		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 同期化されているかどうかを取得します。
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 配列にコピーします。
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext())
				array.SetValue(enumerator.Current, index++);
		}

		/// <summary>
		/// このオブジェクトのインスタンス (IList) を比較の一部としてスレッドセーフにした場合に、スレッドセーフに使用できるオブジェクトを取得します。
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// ユーザー定義型をIEnumeratorに変換
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		/// <summary>
		/// 指定数の列を作成
		/// </summary>
		public void Create(int index)
		{
			Clear();
			for (int i = 0; i < index; i++)
				Add(new RecordItem());
		}
	}
}
