using System;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using static TORTELIO.GKit.Web.Spreadsheet.ConstUtility;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// ボタンイベントのデータ。
	/// </summary>
	public class ButtonEventArgs : EventArgs
	{
		#region 変数宣言部
		/// <summary>著作権</summary>
		public const string Copyright = ConstForProductInfo.Copyright;
		private int _rowIndex;
		private int _columnIndex;
		private int _recordIndex;
		#endregion 変数宣言部

		#region public メソッド
		/// <summary>
		/// Arguments are stored without range checks, so negative or out-of-range indexes pass
		/// through unchanged; note the parameter order is row, column, record.
		/// </summary>
		public ButtonEventArgs(int rowIndex, int columnIndex, int recordIndex)
		{
			_columnIndex = columnIndex;
			_recordIndex = recordIndex;
			_rowIndex = rowIndex;
		}

		public int RowIndex
		{
			get
			{
				return _rowIndex;
			}
		}

		public int ColumnIndex
		{
			get
			{
				return _columnIndex;
			}
		}

		public int RecordIndex
		{
			get
			{
				return _recordIndex;
			}
		}
		#endregion public メソッド
	}
}
