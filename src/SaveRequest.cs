/// <summary>
/// Holds one save's data, slot, stream and success; the slot starts at -1.
/// </summary>
public class SaveRequest
{
    public byte[] saveableData;
    public int slot;
    public System.IO.FileStream fileStream;
    public bool success;

    public SaveRequest()
    {
        saveableData = null;
        slot = -1;
        fileStream = null;
        success = false;
    }
}
