/*
 * Holds the header rows of a spreadsheet's frozen area as a lazily created row collection that
 * markup fills as inner default content. Clear drops the collection, and Clone builds a new Header
 * row by row.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;

namespace TORTELIO.GKit.Web.Spreadsheet
{
  /// <summary>
  /// フリーズ行へッダクラス
  /// </summary>
  [
  ToolboxItem(false),
  ParseChildren(true,"Rows"),
  PersistChildren(false)
  ]
  public class Header
  {
    public const string Copyright = "All Right Reserved, Copyright Northwind Works 2005-2010";
    /// <summary>
    /// 行のコレクションを取得します。
    /// </summary>
    [
    Description("行のコレクションを取得します。"),
    Browsable(false),
    PersistenceMode(PersistenceMode.InnerDefaultProperty)
    ]
    public HeaderRowCollection Rows 
    {
      get {
        // Created on first access, so Rows never returns null, even right after Clear.
        if (_rows == null) {
          _rows = new HeaderRowCollection();
        }
        return _rows;
      }
    }
    private HeaderRowCollection _rows;

    /// <summary>
    /// GKitスプレッドフリーズ行ヘッダのデータを削除します。
    /// </summary>
    public void Clear()
    {
      // Drops the collection rather than emptying it, so a collection a caller already holds keeps
      // its rows while the next Rows access gets a new empty one.
      this._rows = null;
    }

    internal Header Clone()
    {
      Header rtn = new Header();
      foreach(HeaderRow curRow in this.Rows) {
        // Each row's own Clone result is added, so the copy has its own collection object.
        rtn.Rows.Add(curRow.Clone());
      }
      return rtn;
    }
  }
}
