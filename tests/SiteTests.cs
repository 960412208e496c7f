/*
 * Runs HTTP-level tests against the sample site. Site is an xUnit class fixture: its constructor
 * runs serve.sh start from the repository root, and Dispose runs serve.sh stop, so every SiteTests
 * test shares one running server. The root is found by walking up from the test binaries'
 * directory until GKit.slnx appears. Get downloads a page. Post rebuilds a page's form from its
 * HTML with regular expressions, applies the test's changes and submits it. Texts pulls out the
 * per-record hidden text values of one spreadsheet cell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// Starts the sample site as the README does (FeaturesSample/serve.sh) and stops it afterwards.
public class Site : IDisposable
{
    /// <summary>
    /// The PORT environment variable sets the port; 8080 is used when it is unset.
    /// </summary>
    public readonly string Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/";

    public Site() { Serve("start"); }

    public void Dispose() { Serve("stop"); }

    static void Serve(string command)
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "GKit.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        using (var process = Process.Start(new ProcessStartInfo("bash", "FeaturesSample/serve.sh " + command) { UseShellExecute = false, WorkingDirectory = root }))
        {
            process.WaitForExit();
            // A non-zero exit from the script fails fixture setup or teardown.
            Assert.Equal(0, process.ExitCode);
        }
    }

    public string Get(string page)
    {
        return Client().DownloadString(Url + page);
    }

    // Posts the page's form as a browser would: every named input and the selected options,
    // check boxes and radio buttons only when checked, then the values the test changes.
    public string Post(string page, string html, params string[] changes)
    {
        var form = new List<KeyValuePair<string, string>>();
        // Group 1 holds an input's attributes. Group 2 holds a select's attributes, and group 3
        // its content up to the next input, the closing select tag or the end of the cell.
        foreach (Match field in Regex.Matches(html, @"<input\b([^>]*)>|<select\b([^>]*)>(.*?)(?=<input|</select>|</td>)", RegexOptions.Singleline))
        {
            string tag = field.Groups[1].Success ? field.Groups[1].Value : field.Groups[2].Value;
            string name = Attribute(tag, "name"), type = (Attribute(tag, "type") ?? "").ToLowerInvariant();
            // Unnamed fields, submit buttons and disabled fields are not posted.
            if (name == null || type == "submit" || Regex.IsMatch(tag, @"\bdisabled\b")) continue;
            if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, @"\bchecked\b")) continue;
            // An input without a value attribute posts an empty string.
            string value = Attribute(tag, "value") ?? "";
            if (field.Groups[2].Success)
            {
                var options = Regex.Matches(field.Groups[3].Value, @"<option value=""([^""]*)""\s*(selected)?").Cast<Match>();
                // A select posts its option marked selected, or else its first option.
                value = (options.FirstOrDefault(o => o.Groups[2].Success) ?? options.First()).Groups[1].Value;
            }
            // Values in the page are HTML-encoded, so they are decoded before posting.
            form.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(value)));
        }
        // A change "name=value" replaces every value of that name; a bare "name" drops it.
        var changed = changes.Select(c => c.Split(new[] { '=' }, 2)).ToList();
        // Changed values are appended after the page's fields in the order given. Several changes
        // of one name, like the repeated text fields in the select-mode and sort tests, therefore
        // post in that order.
        form.RemoveAll(f => changed.Any(c => c[0] == f.Key));
        form.AddRange(changed.Where(c => c.Length == 2).Select(c => new KeyValuePair<string, string>(c[0], c[1])));
        // Submit inputs were skipped above, so the postback button's name and value are added
        // here.
        form.Add(new KeyValuePair<string, string>("PostBackButton", "送信"));
        var client = Client();
        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
        // Each key and value is percent-encoded as UTF-8, so Japanese text survives the post.
        return client.UploadString(Url + page, string.Join("&", form.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
    }

    static string Attribute(string tag, string name)
    {
        // Matches only double- or single-quoted values, ignoring case; an unquoted value yields
        // null.
        Match m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? (m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) : null;
    }

    static WebClient Client()
    {
        // UTF-8 decoding lets the Japanese page text compare equal to the test's strings.
        return new WebClient { Encoding = Encoding.UTF8 };
    }

    // The values of the hidden text fields of one cell, one a record.
    public static string[] Texts(string html, string spread, int row, int column)
    {
        // The pattern expects a single-quoted name and a double-quoted value; each record of the
        // cell yields one match, in page order.
        return Regex.Matches(html, "name='" + spread + "_Text_" + row + "_" + column + "' value=\"([^\"]*)\"").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
    }
}

public class SiteTests : IClassFixture<Site>
{
    readonly Site site;

    public SiteTests(Site site) { this.site = site; }

    [Fact]
    public void OneRecordTableShowsTheFormsValuesInTheResultSpread()
    {
        string page = site.Get("1RecordTable.aspx");
        Assert.Equal(new[] { "山田" }, Site.Texts(page, "GKitSpread1", 0, 1));

        // Changes the text in row 0, the selection in row 1 and the text in row 4 of the form
        // spread, all in column 1 or 2.
        string result = site.Post("1RecordTable.aspx", page, "GKitSpread1_Text_0_1=佐藤", "GKitSpread1_Select_1_2=0", "GKitSpread1_Text_4_2=34");
        // Rows 0 to 6 of column 1 in the result spread must each hold exactly one value.
        string[] shown = Enumerable.Range(0, 7).Select(row => Site.Texts(result, "GKitSpread2", row, 1).Single()).ToArray();
        Assert.Equal(new[] { "佐藤 太郎", "S50/6/15", "A型", "東京都新宿区", "プログラミング", "1000034", "会員" }, shown);

        // A non-numeric row 4 value and an unchecked row 5 box: the result shows row 5 empty and
        // the other membership label in row 6.
        result = site.Post("1RecordTable.aspx", page, "GKitSpread1_Text_4_1=百", "GKitSpread1_Check_5_1");
        Assert.Equal(new[] { "" }, Site.Texts(result, "GKitSpread2", 5, 1));
        Assert.Equal(new[] { "非会員" }, Site.Texts(result, "GKitSpread2", 6, 1));
    }

    [Fact]
    public void HyperLinkGivesEachRecordItsUrl()
    {
        string page = site.Get("HyperLink.aspx");
        string[] urls = { "http://www.vendor.example/products/gkitnet/index.html", "http://www.vendor.example/products/printbarrier/index.html" };
        // Both the first render and a postback must carry each record's own link.
        foreach (string html in new[] { page, site.Post("HyperLink.aspx", page) })
        {
            Assert.Contains("href=\"" + urls[0] + "\" target=\"_blank\">スプレッドシート</a>", html);
            Assert.Contains("href=\"" + urls[1] + "\" target=\"_blank\">印刷コンポーネント</a>", html);
        }
    }

    [Fact]
    public void SelectModeRendersTheChosenModeAndClearsTheStateCell()
    {
        string page = site.Get("SelectMode.aspx");
        Assert.Contains("selectmode=\"0\"", page);
        Assert.Contains("未送信", page);

        // Choosing the second radio option renders selectmode 2 and writes SingleRecordMode into
        // the hidden mode field.
        string result = site.Post("SelectMode.aspx", page, "RadioButtonList1=1行選択");
        Assert.Contains("selectmode=\"2\"", result);
        Assert.Contains("name='GKitSpread1_SelectMode' value='SingleRecordMode'", result);
        Assert.DoesNotContain("未送信", result);

        // Three values posted under one text name; the rendered input keeps the first, 伊藤.
        result = site.Post("SelectMode.aspx", page, "RadioButtonList1=1セル選択", "GKitSpread1_Text_0_1=伊藤", "GKitSpread1_Text_0_1=鈴木", "GKitSpread1_Text_0_1=高橋");
        Assert.Contains("selectmode=\"3\"", result);
        Assert.Contains("<input name=\"GKitSpread1_Text_0_1\" value=\"伊藤\" type=\"\" style=\"width:100%;color:Black;;ime-mode:Auto\"", result);
    }

    [Fact]
    public void SortReadsThePostedOrderBackIntoTheRecords()
    {
        string page = site.Get("Sort.aspx");
        // The page starts with sort="0,2" and lists the fruits in record order.
        Assert.Contains("sort=\"0,2\"", page);
        Assert.Equal(new[] { "みかん", "りんご", "ぶどう", "いちご" }, Site.Texts(page, "GKitSpread1", 0, 1));

        // The browser shows the records by price, highest first, and one price is changed there.
        int[] shown = { 2, 3, 1, 0 };
        var changes = new List<string>();
        foreach (var field in new[] { "GKitSpread1_Text_0_0", "GKitSpread1_Text_0_1", "GKitSpread1_Text_0_2", "GKitSpread1_bottomleftdiv_bottomlefttable_text" })
        {
            // The sort field carries record indexes 0 to 3. The other fields take the page's
            // values of their column, whose digit comes from the name's last character:
            // "GKitSpread1_Text_0_2" gives column 2.
            string[] values = field.EndsWith("_text") ? new[] { "0", "1", "2", "3" } : Site.Texts(page, "GKitSpread1", 0, field.Last() - '0');
            // Every field is posted in the shown order 2, 3, 1, 0, and record 2's price is changed
            // to 400.
            changes.AddRange(shown.Select(i => field + "=" + (field == "GKitSpread1_Text_0_2" && i == 2 ? "400" : values[i])));
        }
        string result = site.Post("Sort.aspx", page, changes.ToArray());
        // Reading back through the sort field restores record order, so names are unchanged and
        // record 2 holds 400.
        Assert.Equal(new[] { "みかん", "りんご", "ぶどう", "いちご" }, Site.Texts(result, "GKitSpread1", 0, 1));
        Assert.Equal(new[] { "120", "200", "400", "380" }, Site.Texts(result, "GKitSpread1", 0, 2));
    }
}
