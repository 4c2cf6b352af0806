/// <summary>
/// The other half of the binary reader (BakedFileData.cs): pointing it at a buffer.
/// </summary>
public partial class BinaryBufferReader
{
    /// <summary>
    /// Reads the buffer from its first byte, which stands at startOffset in the file it came from:
    /// Position and Seek count in file offsets.
    /// </summary>
    public void Setup( byte[] buffer, int startOffset )
    {
        _buffArray = buffer;
        _startOffset = startOffset;
        _buffOffset = 0;
    }
}
