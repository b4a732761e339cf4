namespace ValteMex.Sftp.Shared
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Log message type. These enum entries will be displayed on GUI application
    /// reflecting the event type.
    /// </summary>
    [Guid("013051A5-928B-4eec-95C9-FD4C3C1B6784")]
    [ComVisible(true)]
    public enum LogMessageType
    {
        /// <summary>
        /// Values are explicit and contiguous; each success kind is followed directly by its
        /// failure kind, and renumbering changes the meaning of stored or transmitted values.
        /// </summary>
        General = 0,
        Logon = 1,
        LogonFail = 2,
        FileUpload = 3,
        FileUploadFail = 4,
        FileDownload = 5,
        FileDownloadFail = 6,
        FileDelete = 7,
        FileDeleteFail = 8,
        FileRename = 9,
        FileRenameFail = 10,
        DirectoryListing = 11,
        DirectoryListingFail = 12,
        DirectoryCreate = 13,
        DirectoryCreateFail = 14,
        DirectoryDelete = 15,
        DirectoryDeleteFail = 16,
    }
}
