// Does the designer host's part that Visual Studio plays at design time: it creates GKitSpread's
// designer from the control's [Designer] attribute, shows the design-time HTML and invokes the
// designer's verb, which opens the GKitDesigner dialog on the control.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Web.UI.Design;
using TORTELIO.GKit.Web.Spreadsheet;

static class Program
{
    [STAThread]
    static void Main()
    {
        // Goes through the licence check: this runs as the trial edition.
        var spread = new GKitSpread { ID = "GKitSpread1" };
        spread.CreateTableParts(1, 2, 3);

        var attribute = (DesignerAttribute)TypeDescriptor.GetAttributes(spread)[typeof(DesignerAttribute)];
        Type designerType = Type.GetType(attribute.DesignerTypeName, true);
        // Mono's ControlDesigner throws NotImplementedException from its constructor and from
        // Initialize, so the designer is made without its constructor and the base's refusal is
        // caught once SpreadDesigner has taken the control.
        var designer = (ControlDesigner)FormatterServices.GetUninitializedObject(designerType);
        try
        {
            designer.Initialize(spread);
        }
        catch (NotImplementedException)
        {
        }

        string html = designer.GetDesignTimeHtml();
        Console.WriteLine("Design-time HTML: " + html.Length + " characters, starting " + html.Substring(0, Math.Min(60, html.Length)).Trim());

        DesignerVerb verb = designer.Verbs[0];
        Console.WriteLine("Invoking the verb " + verb.Text);
        verb.Invoke();

        Console.WriteLine("Columns: " + spread.Columns.Count);
        Console.WriteLine("Header columns: " + spread.HeaderColumn + ", fixed columns: " + spread.FixedColumn);
        Console.WriteLine("Header rows: " + spread.Header.Rows.Count + ", record rows: " + spread.Record.Rows.Count);
        Console.WriteLine("Design-time HTML:");
        Console.WriteLine(designer.GetDesignTimeHtml());
    }
}
