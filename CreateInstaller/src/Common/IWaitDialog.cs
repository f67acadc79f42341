namespace CreateInstaller.Common
{
    /// <summary>
    /// Where long work reports its progress: a wait window or a redirect to one.
    /// </summary>
    public interface IWaitDialog
    {
        string Progress { set; }
        int ProgressPercentage { set; }
        void Close();
    }
}
