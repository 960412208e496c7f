using System;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	///  行単位の切り替えを実装したクラスです。
	/// </summary>
	internal class RecordCellLink
	{
		/// <summary>
		///  行単位を管理しているＲｅｃｏｒｄＲｏｗＣｏｌｌｅｃｔｉｏｎのインスタンスを格納します。
		/// </summary>
		private RecordRowCollection _rowsInstance;

		/// <summary>
		///  行と列番号によりＲｅｃｏｒｄＣｅｌｌのインスタンスを提供します。
		/// </summary>
		/// <param name="row">
		///  取得したい行の位置を指定します。先頭行の番号は0になります。
		/// </param>
		/// <param name="col">
		///  取得したい列の位置を指定します。先頭行の番号は0になります。
		/// </param>
		/// <returns>
		///  レコード要素のインスタンスが返却されます
		/// </returns>
		public RecordCell this [int row,int col]
		{
			get
			{
				return _rowsInstance[row].Cells[col];
			}
		}

		/// <summary>
		///  列名称によりＲｅｃｏｒｄＣｅｌｌのインスタンスを提供します。
		/// </summary>
		/// <param name="name">
		///  取得したい列名称を文字列で指定します。
		/// </param>
		/// <returns>
		///  レコード要素のインスタンスが返却されます。
		///  なお名称の指定ができないときはnullが返却される可能があります。
		///  スクリプトでnullでない前提を利用したい場合は注意する必要があります。
		/// </returns>
		public RecordCell this [String name]
		{
			get
			{
				for(int iRow = 0;iRow < this._rowsInstance.Count; iRow++)
				{
					for(int iCell = 0; iCell < this._rowsInstance[iRow].Cells.Count; iCell++)
					{
						if(this._rowsInstance[iRow].Cells[iCell].Name == name)
						{
							return this._rowsInstance[iRow].Cells[iCell];
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		///  行単位を管理しているＲｅｃｏｒｄＲｏｗＣｏｌｌｅｃｔｉｏｎのインスタンスを取得、又は設定します。
		/// </summary>
		internal RecordRowCollection RowsInstance
		{
			get
			{
				return _rowsInstance;
			}
			set
			{
				_rowsInstance = value;
			}


		}

		public RecordCellLink()
		{
		}
	}
}
