namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// Stand-in for the pool of export processes that the capture server modes release batches
    /// in. Standalone mode releases batches in the program itself (ReleaseManager), so the pool
    /// only records how many processes it was asked to keep.
    /// </summary>
    public class RemoteExportManager
    {
        private static readonly RemoteExportManager s_Instance = new RemoteExportManager();

        private RemoteExportManager()
        {
        }

        public static RemoteExportManager GetInstance()
        {
            return s_Instance;
        }

        private int m_ProcessCount;

        public void StartProcesses(int count)
        {
            m_ProcessCount = count;
        }

        public void StopProcesses()
        {
            m_ProcessCount = 0;
        }
    }
}
