/*
 * Bit flags, exposed to COM, marking which file and directory operations are permitted; All (0x7F)
 * is the OR of all seven single-bit values.
 */
namespace ValteMex.Sftp.Shared
{
    using System;
    using System.Runtime.InteropServices;

    [Flags]
    [Guid("287FEC08-4C0C-463b-8121-7964B32BC68C")]
    [ComVisible(true)]
    public enum AllowedOperationFlags
    {
        None = 0,
        UploadFile = 0x1,
        DownloadFile = 0x2,
        RenameFile = 0x4,
        ListDir = 0x8,
        DeleteFile = 0x10,
        CreateDir = 0x20,
        RemoveDir = 0x40,
        All = 0x7F,
    }
}
