/*
 * Exercises the spreadsheet's design-time pieces: the message table, CellSpanGrid's merge rules,
 * the GKitDesigner dialog driven through its named child controls, and SpreadDesigner's HTML. The
 * dialog tests share four helpers. Spread builds a control with a chosen row layout, and Edit
 * opens the dialog, raises spinners, presses 確定 and then OK or Cancel. Counts reads back columns,
 * header columns, fixed columns, header rows and record rows, in that order. Answer starts a timer
 * before any click that shows a modal message box; asserting afterwards that the timer is disabled
 * proves a box appeared and was answered.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.UI.Design;
using System.Windows.Forms;
using TORTELIO.GKit.Web.Spreadsheet;
using TORTELIO.GKit.Web.Spreadsheet.Design;
using Xunit;

// The Windows Forms tests need a display: the README's test command runs them under Xvfb.
public class DesignerTests
{
    [Fact]
    public void MessageLiteralFillsReplacingEntriesAndRefusesTheWrongOverload()
    {
        // The tests expect entries with a placeholder to need the two-argument overload, whose
        // text replaces it ("2列" here), and entries without one to need the one-argument overload.
        // Calling either the other way, or asking for ERRMSG0002 this way, throws
        // NotSupportedException.
        var messages = MessageLiteral.GetInstance();
        Assert.Equal("2列の設定をコピーしました。", messages.GetMessageEntity(MessageLiteral.INF.INFMSG003, "2列").ToString());
        Assert.Equal("セル結合をすべて解除しました。", messages.GetMessageEntity(MessageLiteral.INF.INFMSG002).ToString());
        Assert.Equal(MessageLiteral.Category.Err, messages.GetMessageEntity(MessageLiteral.ERR.ERRMSG0001).GetErrorLevel);
        Assert.Throws<NotSupportedException>(() => messages.GetMessageEntity(MessageLiteral.ERR.ERRMSG0002));
        Assert.Throws<NotSupportedException>(() => messages.GetMessageEntity(MessageLiteral.INF.INFMSG003));
        Assert.Throws<NotSupportedException>(() => messages.GetMessageEntity(MessageLiteral.INF.INFMSG002, "x"));
    }

    [Fact]
    public void CellSpanGridRefusesMergesOverTheBorderOrAMergedCell()
    {
        // Column 0 is the header column, column 1 the fixed one, columns 2 to 4 the rest.
        var grid = new CellSpanGrid { HeaderColumn = 1, FixedColumn = 1 };
        // Two rows of five columns, so column 4 is the last. Merging from the header column or the
        // fixed column into its neighbour gives BorderError, and merging right from column 4 gives
        // DivideError because no column lies to its right.
        grid.CreateCells(2, 5);
        Assert.Equal(SpanError.BorderError, grid.RightSpan(0, 0));
        Assert.Equal(SpanError.BorderError, grid.RightSpan(0, 1));
        Assert.Equal(SpanError.DivideError, grid.RightSpan(0, 4));
        // Merges row 0 and row 1 of column 3, so the top cell's RowSpan becomes 2.
        Assert.Equal(SpanError.Success, grid.BottomSpan(0, 3));
        Assert.Equal(2, grid.Cells[0, 3].RowSpan);
        // Once span information is refreshed, cell (1,3) counts as covered. A right merge from
        // (0,2) reaches the merged top cell, and one from (1,2) reaches its covered part; both are
        // refused.
        Assert.True(grid.RefreshSpanInfo());
        Assert.Equal(SpanError.OverlapError, grid.RightSpan(0, 2));
        Assert.Equal(SpanError.OverlapError, grid.RightSpan(1, 2));
    }

    [Fact]
    public void TheDialogWritesNewCountsOnOkAndDropsThemOnCancel()
    {
        var kept = Spread();
        var cell = kept.Record.Rows[0].Cells[0];
        cell.BackColorItems[1] = System.Drawing.Color.Red;
        cell.NavigateUrlItems[1] = "u";
        // Starting from Spread's 3 columns, header column 1, fixed column 0, 1 header row and 2
        // record rows, Edit's spinner steps give 3+2=5 columns, 2 header columns, 1 fixed column
        // and 3 record rows.
        Edit(kept, "okButton");
        Assert.Equal(new[] { 5, 2, 1, 1, 3 }, Counts(kept));
        // The cell is fetched again after OK, so the check reads whichever cell the spread now
        // holds at record row 0, column 0.
        cell = kept.Record.Rows[0].Cells[0];
        Assert.Equal(new object[] { System.Drawing.Color.Red, "u" }, new[] { cell.BackColorItems[1], cell.NavigateUrlItems[1] });

        var dropped = Spread();
        Edit(dropped, "cancelButton");
        // Cancel leaves every count as Spread built it, even though 確定 was confirmed.
        Assert.Equal(new[] { 3, 1, 0, 1, 2 }, Counts(dropped));

        // No header rows leaves the header grids bound to no data, and ten record rows are past
        // the spinner's Maximum of 9: OK asks, and keeps the ten rows.
        var tall = Spread(0, 10);
        var form = new GKitDesigner { SpreadSheet = tall };
        form.Show();
        // Focus moves into the header grid, which has no rows, and then out of it, all before OK
        // is pressed.
        form.ActiveControl = form.Controls.Find("headerCellGrid", true).Single();
        form.ActiveControl = form.Controls.Find("recordCellGrid", true).Single();
        var answer = Answer(form);
        ((Button)form.Controls.Find("okButton", true).Single()).PerformClick();
        Assert.False(answer.Enabled);
        // Only the record row count is 10; the other counts match Spread's defaults apart from the
        // header rows set to 0.
        Assert.Equal(new[] { 3, 1, 0, 0, 10 }, Counts(tall));

        // Counts declined at 確定, or refused (4 columns for 4 header columns), are not kept:
        // 全解除 then walks the clone's 2 rows and 3 columns.
        var form2 = new GKitDesigner { SpreadSheet = Spread() };
        form2.Show();
        Control Find(string name) => form2.Controls.Find(name, true).Single();
        ((NumericUpDown)Find("recordRowCountText")).UpButton();
        answer = Answer(form2, DialogResult.No);
        ((Button)Find("decisionButton")).PerformClick();
        Assert.False(answer.Enabled);
        ((Button)Find("recordRemoveAllButton")).PerformClick();
        ((NumericUpDown)Find("columnCountText")).UpButton();
        // Columns 3+1=4 and header columns 1+3=4, the case the comment above counts as refused.
        for (int i = 0; i < 3; i++) ((NumericUpDown)Find("headerColumnCountText")).UpButton();
        answer = Answer(form2);
        ((Button)Find("decisionButton")).PerformClick();
        Assert.False(answer.Enabled);
        ((Button)Find("headerRemoveAllButton")).PerformClick();
        // No OK or Cancel was pressed, so the form is disposed here.
        form2.Dispose();
    }

    /// <summary>
    /// Three columns always; by default one header row and two record rows.
    /// </summary>
    static GKitSpread Spread(int headerRows = 1, int recordRows = 2)
    {
        var spread = new GKitSpread { ID = "d" };
        spread.CreateTableParts(headerRows, recordRows, 3);
        return spread;
    }

    // Answers the next message box over the form, Yes unless told otherwise.
    static Timer Answer(Form form, DialogResult result = DialogResult.Yes)
    {
        // The timer checks for the message box every 100 ms.
        var answer = new Timer { Interval = 100 };
        answer.Tick += (sender, e) =>
        {
            // Any open form other than the dialog is taken to be the message box. If there is none
            // yet, the tick does nothing and the timer tries again.
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
            if (box == null) return;
            // Stopping first means the box is answered only once, and it leaves the timer
            // disabled, which is what callers assert.
            answer.Stop();
            // Setting DialogResult on a modal form closes it, which returns control to the pending
            // click.
            box.DialogResult = result;
        };
        answer.Start();
        return answer;
    }

    static int[] Counts(GKitSpread spread)
    {
        return new[] { spread.Columns.Count, spread.HeaderColumn, spread.FixedColumn, spread.Header.Rows.Count, spread.Record.Rows.Count };
    }

    // Sets new counts in the spinners, presses 確定 and answers its confirmation, then presses
    // the given button.
    static void Edit(GKitSpread spread, string button)
    {
        var form = new GKitDesigner { SpreadSheet = spread };
        form.Show();
        Control Find(string name) => form.Controls.Find(name, true).Single();
        ((NumericUpDown)Find("columnCountText")).UpButton();
        ((NumericUpDown)Find("columnCountText")).UpButton();
        ((NumericUpDown)Find("headerColumnCountText")).UpButton();
        ((NumericUpDown)Find("fixedColumnCountText")).UpButton();
        ((NumericUpDown)Find("recordRowCountText")).UpButton();
        var answer = Answer(form);
        ((Button)Find("decisionButton")).PerformClick();
        Assert.False(answer.Enabled);
        ((Button)Find(button)).PerformClick();
        // Either button is expected to hide the dialog.
        Assert.False(form.Visible);
    }

    [Fact]
    public void SpreadDesignerShowsTheEmptyPageTheErrorPageOrTheDesignTable()
    {
        var spread = new GKitSpread { ID = "d" };
        // Created the same way as in the designer host: without the constructor, and with the base
        // class's NotImplementedException ignored.
        var designer = (ControlDesigner)FormatterServices.GetUninitializedObject(typeof(SpreadDesigner));
        try { designer.Initialize(spread); } catch (NotImplementedException) { }

        // Without table parts the designer shows the empty one-cell page.
        Assert.Contains("<tr><td align='center'>&nbsp;</td></tr></table>", designer.GetDesignTimeHtml());
        spread.CreateTableParts(1, 2, 3);
        Assert.StartsWith("<table id=\"d\"", designer.GetDesignTimeHtml());
        // Removing a cell leaves record row 1 shorter than the others, and an uneven table gets
        // the error page.
        spread.Record.Rows[1].Cells.RemoveAt(2);
        Assert.Contains("テーブル構造が不正なため", designer.GetDesignTimeHtml());
    }
}
