/*
 * Holds a spreadsheet record as a lazily created collection of rows, plus an internal cell
 * accessor that is bound to that same collection. Rows must exist before the cell link, because
 * the link reads it on creation. Clear resets both together, and Clone copies only the rows, so
 * the copy builds its own cell link on first use.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;

namespace TORTELIO.GKit.Web.Spreadsheet
{
  /// <summary>
  /// レコードクラス
  /// </summary>
  [
  ToolboxItem(false),
  ParseChildren(true,"Rows"),
  PersistChildren(false)
  ]
  public class Record
  {
    public const string Copyright = "All Right Reserved, Copyright Northwind Works 2005-2010";
    /// <summary>
    /// 行のコレクションを取得します。
    /// </summary>
    [
    Browsable(false),
    PersistenceMode(PersistenceMode.InnerDefaultProperty)
    ]
    public RecordRowCollection Rows 
    {
      get {
        if (_rows == null) {
          _rows = new RecordRowCollection();
        }
        return _rows;
      }
    }

    private RecordRowCollection _rows;

    /// <summary>
    /// Bound to the Rows instance that existed when it was first created, so it must be reset
    /// whenever _rows is replaced.
    /// </summary>
    private RecordCellLink _cells;

    /// <summary>
    /// 単一のセルを表すセルオブジェクトのコレクションを取得します。
    /// 通常はこのプロパティを直接使用せずに
    ///  rows[i].cells[j]のようにセルにアクセスしてください。
    /// </summary>
    [Browsable(false)]
    [Bindable(false)]
    internal RecordCellLink Cells
    {
      get {
        if (this._cells == null) {
          this._cells = new RecordCellLink();
          // Reading this.Rows here also creates the row collection if it does not exist yet, so
          // the link never receives null.
          this._cells.RowsInstance = this.Rows;
        }
        return _cells;
      }
    }

    /// <summary>
    /// GKitスプレッドレコードのデータを削除します。
    /// </summary>
    public void Clear()
    {
      this._rows = null;
      // Without this line the link would keep pointing at the discarded row collection while Rows
      // returned a new one.
      this._cells = null;
    }

    internal Record Clone()
    {
      Record rtn = new Record();
      // Cells is not copied; the copy's link is created later against its own rows.
      foreach(RecordRow curRow in this.Rows) {
        rtn.Rows.Add(curRow.Clone());
      }
      return rtn;
    }
  }
}
