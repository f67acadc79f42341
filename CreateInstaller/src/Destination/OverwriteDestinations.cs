namespace CreateInstaller.Destination
{
    /// <summary>
    /// What UploadFile does when the destination file exists. Passed as an int: Publish passes 1,
    /// Overwrite, in the order of Utilities.CopyMode.
    /// </summary>
    public enum OverwriteDestinations { DoNotOverwrite, Overwrite, OverwriteIfDifferent }
}
