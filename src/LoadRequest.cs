/// <summary>
/// Holds the state of one load: slots start at -1, data and stream at null, and success at false.
/// </summary>
public class LoadRequest
{
	public byte[] loadedData;
	public System.IO.FileStream fileStream;
	public bool success;
    public bool loadingHeader;
    public int saveSlot;
    public int subSaveSlot;

	public LoadRequest()
	{
		loadedData = null;
		fileStream = null;
		success = false;
        loadingHeader = false;
        saveSlot = -1;
        subSaveSlot = -1;
	}
}
