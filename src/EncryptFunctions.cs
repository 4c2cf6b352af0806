using System.Text;

/// <summary>
/// Stands where the shipped data files were hidden from readers: this build ships them as plain
/// text, so the buffer is kept as it is (no decoder is written) and is read as UTF-8 text.
/// </summary>
public static class EncryptFunctions
{
    public static void DecryptFileBuffer(byte[] buffer)
    {
    }

    public static string BufferToString(byte[] buffer)
    {
        return Encoding.UTF8.GetString(buffer);
    }
}
