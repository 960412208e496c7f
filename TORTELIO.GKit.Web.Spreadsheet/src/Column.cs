/*
 * Holds the name and width of one spreadsheet column, with the width starting at the library's
 * default column width. Clear returns both fields to their initial values, Clone makes a separate
 * instance, and CopyFrom and CopyValueFrom overwrite this instance's fields from another one.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	///  列要素を扱うクラスです。
	/// </summary>
	[global::System.ComponentModel.ToolboxItem(false)]
	public class Column
	{
		public const string Copyright = "All Right Reserved, Copyright Example Works Co. 2005-2010";

		/// <summary>列の名前を格納します。</summary>
		private string _name = string.Empty;

		/// <summary>
		/// 列の幅を格納します。
		/// </summary>
		private Unit _width = ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH;

		/// <summary>
		///  コンストラクタです。
		/// </summary>
		public Column()
		{
		}

		/// <summary>
		///  列の名前を取得、又は設定します。
		/// </summary>
		[Browsable(true)]
		[DefaultValue(typeof(System.String), ""),
		Description("列の名前です。")]
		internal string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		///  列の幅を取得、又は設定します。
		/// </summary>
		[Browsable(true),
		Description("列の幅です。"),
		Category("Layout")]
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit),"100px")]
		public Unit Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}

		}

		/// <summary>
		///  列の全ての情報を消去します。
		/// </summary>
		public void Clear()
		{
			_name = string.Empty;
			// Width goes back to the default constant rather than to an empty Unit, matching the
			// field initializer.
			_width = ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH;
		}

		/// <summary>
		///  現在のインスタンスと同一フィールド値を持った新規インスタンスを生成します。
		/// </summary>
		/// <returns></returns>
		internal Column Clone()
		{
			// Because Unit is a struct and strings are immutable, the clone shares no changeable
			// state with this instance.
			Column column =  new Column();
			column.Name = this._name;
			column.Width = this._width;
			return column;
		}

		/// <summary>
		///  引数で指定したインスタンスのField値をインスタンスフィールドに格納します。
		/// </summary>
		/// <param name="fromSource">ＣＯＰＹ元となるインスタンスを指定します。</param>
		internal void CopyFrom(Column fromSource)
		{
			// A null fromSource throws NullReferenceException here, before either field changes.
			this.Name = fromSource.Name;
			this.Width = fromSource.Width;
		}

		/// <summary>
		///  引数で指定したインスタンスのField値をインスタンスフィールドに格納します。
		/// </summary>
		/// <param name="fromSource">ＣＯＰＹ元となるインスタンスを指定します。</param>
		internal void CopyValueFrom(Column fromSource)
		{
			// Performs the same two assignments as CopyFrom, so both methods give the same result.
			this.Name = fromSource.Name;
			this.Width = fromSource.Width;
		}
	}
}
