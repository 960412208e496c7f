using System;
using System.Collections;
using System.Web;

namespace TORTELIO.GKit.Web.Spreadsheet
{

	/// <summary>
	/// ヘッダ部の行要素を扱うコレクションクラスです。
	/// </summary>
	[global::System.ComponentModel.ToolboxItem(false)]
	public class HeaderRowCollection : IList
	{
		/// <summary>著作宣言</summary>
		public const string Copyright = "All Right Reserved, Copyright Example Works Co. 2005-2010";
		/// <summary>IEnumerableの実装に利用します。</summary>
		private ArrayList _list;

		/// <summary>
		///  HeaderRowCollectionクラスの新しいインスタンスを初期化します。
		/// </summary>
		public HeaderRowCollection()
		{
			_list = new ArrayList();
		}
		

		/// <summary>
		///  行の要素を取得します。
		/// </summary>
		/// <param name="index">
		///  取得したい行の番号です。先頭行の番号は0になります。
		/// </param>
		/// <returns>
		///  行の要素が返却されます。指定された番号に対応したHeaderRowのインスタンスのコピーではないので解放は行わないでください。
		/// </returns>
		public HeaderRow this[int index]
		{
			get
			{
				return (HeaderRow)_list[index];
			}
		}

		/// <summary>
		///  行が存在している場所の番号を取得します。
		/// </summary>
		/// <param name="row">
		///  確認したい行です。
		/// </param>
		/// <returns>
		///  指定した行が、存在している場所の番号です。先頭行の番号は0になります。
		/// </returns>
		internal int IndexOf(HeaderRow row)
		{
			return _list.IndexOf(row);
		}

		/// <summary>
		///  行の数を取得します。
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

		/// <summary>
		///  指定された場所にある、行を取り除きます。
		/// </summary>
		/// <param name="index">
		///  行を取り除きたい場所の番号です。先頭行の番号は0になります。
		/// </param>
		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		/// <summary>
		///  指定した行を取り除きます。
		/// </summary>
		/// <param name="row">
		///  取り除きたい行を指定します。
		/// </param>
		public void Remove(HeaderRow row)
		{
			_list.Remove(row);
		}

		/// <summary>
		///  全ての行を取り除きます。
		/// </summary>
		public void Clear()
		{
			_list.Clear();
		}

		/// <summary>
		///  指定した行の要素を追加します。
		/// </summary>
		/// <param name="row">
		///  追加したい行を指定します。
		/// </param>
		/// <returns>
		///  追加した場所の番号です。先頭行の番号は0になります。
		/// </returns>
		public int Add(HeaderRow row)
		{
			_list.Add(row);
			return _list.Count - 1;
		}

		/// <summary>
		///  指定した場所に指定した行の要素を挿入します。
		/// </summary>
		/// <param name="index">
		///  挿入する場所を指定します。先頭行の番号は0になります。
		/// </param>
		/// <param name="row">
		///  挿入したい行を指定します。
		/// </param>
		/// <returns>
		///  挿入した場所の番号です。先頭行の番号は0になります。
		/// </returns>
		public int AddAt(int index, HeaderRow row)
		{
			_list.Insert(index, row);
			return index;
		}

		/// <summary>
		///  行の順番を入れ替えます。
		/// </summary>
		/// <param name="index1">
		///  順番を入れ替える際の行の1件目を指定します。
		/// </param>
		/// <param name="index2">
		///  順番を入れ替える際の行の2件目を指定します。
		/// </param>
		public void Swap(int index1, int index2)
		{
			if(index1 == index2)return;
			if(Math.Min(index1 , index2) < 0 || Math.Max(index1,index2) >= _list.Count)return;
			if(_list.Count > 1)
			{
				HeaderRow  buffer= (HeaderRow)_list[index1];
				_list[index1] = _list[index2];
				_list[index2] = buffer;
			}
		}

		#region "IList実装"
		/// <summary>
		///  読み取り専用であるかどうか
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		///  指定した場所の行の要素を取得、又は設定します。
		/// </summary>
		/// <param name="index">
		///  対象となる場所の位置を設定します。先頭行の番号は0になります。
		/// </param>
		object global::System.Collections.IList.this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				RemoveAt(index);
				AddAt(index,(HeaderRow)value);
			}
		}

		/// <summary>
		/// 指定したインデックスの位置にある<see cref="T:System.Collections.IList"></see> 項目を<see cref="T:System.Collections.IList"></see> に挿入します
		/// </summary>
		/// <param name="o">
		/// <see cref="T:System.Collections.IList"></see> に挿入する項目へのハンドル。
		/// </param>
		/// <param name="index">
		/// 指定した値を挿入するインデックスの位置のインデックス。
		/// </param>
		void global::System.Collections.IList.Insert(int index, object o)
		{
			AddAt(index,(HeaderRow)o);
		}

		/// <summary>
		/// <see cref="T:System.Collections.IList"></see> の特定の項目を削除します。
		/// </summary>
		/// <param name="o">
		/// <see cref="T:System.Collections.IList"></see> から削除する項目へのハンドル。
		/// </param>
		void global::System.Collections.IList.Remove(object o)
		{
			_list.Remove((HeaderRow)o);
		}

		/// <summary>
		///  指定した要素が、行のコレクションに存在するかどうかを確認します。
		/// </summary>
		/// <param name="o"> 検索する<see cref="T:System.Object"></see>。</param>
		/// <code>
		/// value が、行のコレクションに存在した場合
		/// trueが返却
		/// value が、行のコレクションに存在しない場合
		/// falseが返却
		/// </code>
		bool global::System.Collections.IList.Contains(object o)
		{
			return _list.Contains((HeaderRow)o);
		}

		/// <summary>
		/// <paramref name="o" /> で指定した項目のインデックスを検索します。
		/// </summary>
		/// <returns>
		/// value が見つかった場合は、リスト内の value のインデックス。それ以外の場合は-1。
		/// </returns>
		/// <param name="o">検索する<see cref="T:System.Object"></see>。</param>
		int global::System.Collections.IList.IndexOf(object o)
		{
			return _list.IndexOf((HeaderRow)o);
		}

		/// <summary>
		///  指定したデータを追加します
		/// </summary>
		/// <param name="o">追加するオブジェクトを指定します</param>
		/// <returns>追加した場所の番号です。</returns>
		int global::System.Collections.IList.Add(object o)
		{
			return Add((HeaderRow)o);
		}

		#endregion




		#region "Array実装"
		/// <summary>
		///  固定長配列か？
		/// </summary>
		bool global::System.Collections.IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		///  同期処理が行われているか？
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}


		/// <summary>
		///  指定した配列にアイテムをコピーします。
		/// </summary>
		/// <param name="array">
		///  コピー先となるarrayを指定します。
		/// </param>
		/// <param name="index">
		///  追加する位置を指定します。先頭行の番号は0になります。
		/// </param>
		public void CopyTo(Array array, int index)
		{
			System.Collections.IEnumerator e = this.GetEnumerator();
			while (e.MoveNext())
			{
				array.SetValue(e.Current, index++);
			}
		}

		/// <summary>
		/// 同期に利用するオブジェクトを取得します
		/// </summary>
		public object SyncRoot 
		{
			get
			{
				return this;
			}
		}
		#endregion

		/// <summary>
		///  コレクションを反復処理できるIEnumeratorを返却します。
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}
	}
}
