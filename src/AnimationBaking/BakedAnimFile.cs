using System.IO;

namespace AnimationBaking
{
    /// <summary>
    /// Where baked animation files are read from: a file name is a path on this machine.
    /// </summary>
    public interface IBakedAnimSource
    {
        /// <summary>
        /// The size in bytes of the named file; 0 when it is not there.
        /// </summary>
        long GetFileSize(string filename);

        /// <summary>
        /// Reads count bytes from offset in the named file into buffer; returns how many were read.
        /// </summary>
        int Read(string filename, long offset, int count, byte[] buffer);
    }

    /// <summary>
    /// The baked animation files on disk, read as the baker wrote them.
    /// </summary>
    public class BakedAnimFile : IBakedAnimSource
    {
        public long GetFileSize(string filename)
        {
            return File.Exists(filename) ? new FileInfo(filename).Length : 0;
        }

        public int Read(string filename, long offset, int count, byte[] buffer)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                int total = 0;
                while (total < count)
                {
                    int read = stream.Read(buffer, total, count - total);
                    if (read == 0)
                    {
                        break;
                    }
                    total += read;
                }
                return total;
            }
        }
    }
}
