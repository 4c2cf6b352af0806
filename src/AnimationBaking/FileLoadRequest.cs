using System.Threading.Tasks;

namespace AnimationBaking
{
    /// <summary>
    /// One read of part of a file into a buffer, done off the main thread: Load starts it, GetStatus
    /// reports Loading until the bytes are in the buffer, then Complete (or Error when the read failed or
    /// came up short).
    /// </summary>
    public class FileLoadRequest
    {
        public enum Status
        {
            Idle,
            Loading,
            Complete,
            Error,
        }

        private Task<bool> m_task;

        /// <summary>
        /// Starts reading size bytes at offset of the file into buffer, from its first byte.
        /// </summary>
        public void Load(IBakedAnimSource source, string filename, long offset, long size, byte[] buffer)
        {
            m_task = Task.Run(() => source.Read(filename, offset, (int)size, buffer) == (int)size);
        }

        public Status GetStatus()
        {
            if (m_task == null)
            {
                return Status.Idle;
            }
            if (!m_task.IsCompleted)
            {
                return Status.Loading;
            }
            return m_task.Status == TaskStatus.RanToCompletion && m_task.Result ? Status.Complete : Status.Error;
        }
    }
}
