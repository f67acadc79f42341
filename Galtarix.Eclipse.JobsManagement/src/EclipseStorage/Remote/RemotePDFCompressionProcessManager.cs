namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// Stand-in for the pool of PDF compression processes of the capture server modes; Standalone
    /// mode compresses nothing out of process, so the pool only records how many processes it was
    /// asked to keep.
    /// </summary>
    public class RemotePDFCompressionProcessManager
    {
        private static readonly RemotePDFCompressionProcessManager s_Instance = new RemotePDFCompressionProcessManager();

        private RemotePDFCompressionProcessManager()
        {
        }

        public static RemotePDFCompressionProcessManager GetInstance()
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
