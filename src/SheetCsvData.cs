/// <summary>
/// Holds one sheet's name with its CSV text and raw bytes.
/// </summary>
public class SheetCsvData
{
    public string sheetName { get; set; }
    public string csvData { get; set; }
    public byte[] lsbData { get; set; }
}
