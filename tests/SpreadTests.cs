/*
 * Tests GKitSpread in-process, without a server. Sheet builds a spread with one header row and one
 * record row holding each of the seven cell types over two records. Render attaches a spread to a
 * fresh Page and captures its HTML. Post wraps a query string in an HttpRequest for the copy
 * methods to read. Parallelization is turned off for the whole assembly, so no two tests in it run
 * at the same time.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using TORTELIO.GKit.Web.Spreadsheet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SpreadTests
{
    /// <summary>
    /// A type's index is its column, so column 3 is the check box, 4 the radio button, 5 the button
    /// and 6 the link.
    /// </summary>
    static readonly CellType[] Types = { CellType.Label, CellType.Text, CellType.DropDownList, CellType.CheckBox, CellType.RadioButton, CellType.Button, CellType.HyperLink };

    // One header row and one record row of all seven cell types, shown for two records.
    static GKitSpread Sheet()
    {
        var spread = new GKitSpread { ID = "s", RecordCount = 2, HeaderColumn = 1, FixedColumn = 1 };
        // The fourth argument gives each record cell two items, as the rebuild test's five-item
        // check shows.
        spread.CreateTableParts(1, 1, Types.Length, 2);
        for (int c = 0; c < Types.Length; c++)
        {
            var cell = spread.Record.Rows[0].Cells[c];
            cell.Type = Types[c];
            cell.ListItems = new[] { "a", "b", "c" };
            for (int r = 0; r < 2; r++)
            {
                // Record r of column c gets text "t{c}r{r}". Only record 1 is checked, the
                // selection is r+1, and the URL carries an ampersand to test encoding.
                cell.Items[r].Text = "t" + c + "r" + r;
                cell.Items[r].Check = r == 1;
                cell.Items[r].Select = r + 1;
                cell.Items[r].NavigateUrl = "u" + c + "r" + r + "&x";
            }
        }
        return spread;
    }

    internal static string Render(GKitSpread spread)
    {
        // The spread needs a parent Page before it can render.
        new Page().Controls.Add(spread);
        var writer = new StringWriter();
        spread.RenderControl(new HtmlTextWriter(writer));
        return writer.ToString();
    }

    static HttpRequest Post(string query)
    {
        return new HttpRequest("", "http://localhost/", query);
    }

    [Fact]
    public void RenderWritesEachRecordsValuesIntoInputsAndHiddenFields()
    {
        var spread = Sheet();
        // Spanning header cell 5 over two columns must produce colspan="2".
        spread.Header.Rows[0].Cells[5].ColumnSpan = 2;
        string html = Render(spread);

        Assert.Contains("name='s_RecordCount' value='2'", html);
        Assert.Contains("name='s_HeaderColumn' value='1'", html);
        Assert.Contains("name='s_CellType_0_3' value='CheckBox'", html);
        Assert.Contains("colspan=\"2\"", html);
        for (int r = 0; r < 2; r++)
        {
            Assert.Contains("name='s_Text_0_1' value=\"t1r" + r + "\"", html);
            Assert.Contains("<option value=\"" + (r + 1) + "\" selected>", html);
            Assert.Contains("name='s_Value_0_2' id='s_Value_0_2_" + r + "' value=\"" + (r + 1) + "\"", html);
            // The button's postback argument encodes row 0, column 5 and record r, the format
            // RaisePostBackEvent parses.
            Assert.Contains("__doPostBack(&#39;s&#39;,&#39;0R5C" + r + "&#39;)", html);
            Assert.Contains("href=\"u6r" + r + "&amp;x\">t6r" + r + "</a>", html);
            Assert.Contains("name='s_bottomleftdiv_bottomlefttable_text' value='" + r + "'", html);
        }
        // The check box is checked for record 1, and the radio button is unchecked for record 0;
        // copyValue carries the item's text.
        Assert.Contains("<input name='s_Check_0_3' value=\"1\" copyValue='t3r1' type='checkbox' checked", html);
        Assert.Contains("<input name='s_Check_0_4' value=\"0\" copyValue='t4r0' type='radio'  ", html);
    }

    [Fact]
    public void RenderShowsTheErrorPageForARowOfOtherLengthAndTheEmptyPageWithoutColumns()
    {
        var spread = Sheet();
        // The record row now has six cells against the header's seven, so rendering shows the
        // error page.
        spread.Record.Rows[0].Cells.RemoveAt(6);
        Assert.Contains("テーブル構造が不正なため", Render(spread));

        // A spread with no table parts renders the empty page and writes no hidden fields.
        var empty = new GKitSpread { ID = "e" };
        string html = Render(empty);
        Assert.Contains("<tr><td align='center'>&nbsp;</td></tr></table>", html);
        Assert.DoesNotContain("e_RecordCount", html);
    }

    [Fact]
    public void CopyRequestReadsEachRecordAndFollowsTheSortedOrder()
    {
        string cells = "s_RecordCount=2&s_CellType_0_1=Text&s_CellType_0_2=DropDownList&s_CellType_0_3=CheckBox";
        // Repeated names give one value per record, in record order.
        string values = "&s_Text_0_1=first&s_Text_0_1=second&s_Select_0_2=0&s_Select_0_2=2&s_Check_0_3=1";

        var spread = Sheet();
        spread.CopyRequestToListItemCollection(Post(cells + values));
        var items = spread.Record.Rows[0].Cells;
        Assert.Equal(new[] { "first", "second" }, items[1].Items.Cast<RecordItem>().Select(i => i.Text));
        Assert.Equal(new[] { 0, 2 }, items[2].Items.Cast<RecordItem>().Select(i => i.Select));
        Assert.Equal(new[] { false, true }, items[3].Items.Cast<RecordItem>().Select(i => i.Check));

        // The browser sorted the records: the row shown first is record 1.
        string sorted = "&s_bottomleftdiv_bottomlefttable_text=1&s_bottomleftdiv_bottomlefttable_text=0";
        // With the sort order 1, 0, the first posted values land in record 1, which swaps both
        // columns' items.
        spread.CopyRequestToListItemCollection(Post(cells + values + sorted));
        Assert.Equal(new[] { "second", "first" }, items[1].Items.Cast<RecordItem>().Select(i => i.Text));
        Assert.Equal(new[] { 2, 0 }, items[2].Items.Cast<RecordItem>().Select(i => i.Select));

        var single = Sheet();
        // Under the same sorted request, the single cell is expected to take record 1's text and
        // selection but no check.
        single.CopyRequestToRecordCell(Post(cells + values + sorted));
        Assert.Equal("second", single.Record.Rows[0].Cells[1].Text);
        Assert.Equal(2, single.Record.Rows[0].Cells[2].Select);
        Assert.False(single.Record.Rows[0].Cells[3].Check);
    }

    [Fact]
    public void RaisePostBackEventRaisesButtonClickWithRowColumnAndRecord()
    {
        var spread = Sheet();
        ButtonEventArgs raised = null;
        spread.ButtonClick += (sender, e) => raised = e;
        // "2R1C0" is parsed as row 2, column 1, record 0.
        spread.RaisePostBackEvent("2R1C0");
        Assert.Equal(new[] { 2, 1, 0 }, new[] { raised.RowIndex, raised.ColumnIndex, raised.RecordIndex });
    }

    [Fact]
    public void CreateTablePartsRebuildsTheStructure()
    {
        var spread = Sheet();
        // Rebuilding from seven columns to four also replaces the cells, so the first record cell
        // is a Label again.
        spread.CreateTableParts(2, 3, 4, 5);
        Assert.Equal(4, spread.Columns.Count);
        Assert.Equal(2, spread.Header.Rows.Count);
        Assert.Equal(3, spread.Record.Rows.Count);
        Assert.All(spread.Header.Rows.Cast<HeaderRow>(), row => Assert.Equal(4, row.Cells.Count));
        Assert.All(spread.Record.Rows.Cast<RecordRow>(), row => Assert.Equal(5, row.Cells[3].Items.Count));
        Assert.Equal(CellType.Label, spread.Record.Rows[0].Cells[0].Type);
    }
}
