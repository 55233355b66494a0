// Stand-in for DevExpress.Spreadsheet.Workbook and its collections/settings: wraps a ClosedXML XLWorkbook.
using ClosedXML.Excel;

namespace DevExpress.Spreadsheet;

public enum DocumentFormat
{
    Xlsx,
}

public class DocumentSettings
{
    // Kept as set; ClosedXML addresses cells in A1 style whatever this says.
    public bool R1C1ReferenceStyle { get; set; }
}

public class Workbook : IDisposable
{
    internal XLWorkbook Xl;

    public Workbook()
    {
        Xl = new XLWorkbook();
        Xl.AddWorksheet("Sheet1");
        Worksheets = new WorksheetCollection(this);
        Sheets = new SheetCollection(this);
    }

    public WorksheetCollection Worksheets { get; }
    public SheetCollection Sheets { get; }
    public DocumentSettings DocumentSettings { get; } = new DocumentSettings();

    public void LoadDocument(string fileName) => Replace(new XLWorkbook(fileName));

    public void LoadDocument(string fileName, DocumentFormat format) => Replace(new XLWorkbook(fileName));

    public void LoadDocument(Stream stream, DocumentFormat format) => Replace(new XLWorkbook(stream));

    public void SaveDocument(string fileName, DocumentFormat format) => Xl.SaveAs(fileName);

    private void Replace(XLWorkbook loaded)
    {
        Xl.Dispose();
        Xl = loaded;
    }

    public void Dispose() => Xl.Dispose();
}

public class WorksheetCollection
{
    private readonly Workbook book;

    internal WorksheetCollection(Workbook book) => this.book = book;

    public Worksheet this[int index] => new Worksheet(book.Xl.Worksheet(index + 1));

    public int Count => book.Xl.Worksheets.Count;

    public Worksheet Add()
    {
        int n = book.Xl.Worksheets.Count + 1;
        while (book.Xl.Worksheets.Contains("Sheet" + n))
            n++;
        return new Worksheet(book.Xl.AddWorksheet("Sheet" + n));
    }

    public Worksheet ActiveWorksheet
    {
        get => new Worksheet(book.Xl.Worksheets.FirstOrDefault(w => w.TabActive) ?? book.Xl.Worksheet(1));
        set
        {
            foreach (var ws in book.Xl.Worksheets)
            {
                ws.TabActive = false;
                ws.TabSelected = false;
            }
            value.Xl.SetTabActive().SetTabSelected();
        }
    }
}

public class SheetCollection
{
    private readonly Workbook book;

    internal SheetCollection(Workbook book) => this.book = book;

    public Sheet this[int index] => new Worksheet(book.Xl.Worksheet(index + 1));
}
