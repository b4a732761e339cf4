/*
 * Shows the SFTP server's log messages in a read-only grid, one row per message. StartListening
 * and StopListening add and remove a handler on an SftpServerController event. That handler moves
 * to the UI thread, appends a row to a DataTable bound to the grid, and repaints. The message type
 * is kept in a hidden bound column; an unbound icon column in front gets its values in virtual
 * mode from grid_CellValueNeeded, which turns that hidden value into an image and a tooltip.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Remoting;
using System.Net.Sockets;
using System.Drawing;

namespace ValteMex.Sftp.Shared
{
    public partial class LogGrid : UserControl
    {
        /// <summary>
        /// These strings name both the DataTable columns and the grid columns generated from them,
        /// so the grid lookups by name find the bound columns. MessageTypeImgCol names the unbound
        /// icon column, which has no table column.
        /// </summary>
        private static class ColumnNames
        {
            public const string MessageType = "Message Type";
            public const string MessageTypeImgCol = "MsgTypeImg";
            public const string Time = "Time";
            public const string SessionType = "Session Type";
            public const string Message = "Message";
        }

        private DataTable _logMessages;
        private SftpServerController _controller;

        public LogGrid()
        {
            InitializeComponent();

            // Creating the controller does no remoting work; the connection starts with the first
            // LogMessage subscription in StartListening.
            _controller = new SftpServerController();

            _logMessages = new DataTable();
            _logMessages.Columns.Add(ColumnNames.Time, typeof(DateTime));
            _logMessages.Columns.Add(ColumnNames.MessageType, typeof(LogMessageType));
            _logMessages.Columns.Add(ColumnNames.SessionType, typeof(SessionType));
            _logMessages.Columns.Add(ColumnNames.Message, typeof(string));

            grid.DataSource = _logMessages;
            // With virtual mode on, cells of unbound columns get their values from
            // CellValueNeeded, which is how the icon column is filled.
            grid.VirtualMode = true;
            grid.ShowCellErrors = false;
            grid.RowHeadersVisible = false;

            // The raw enum stays in the row so grid_CellValueNeeded can read it, but it is hidden
            // and shown instead as an icon in the column inserted at index 0.
            grid.Columns[ColumnNames.MessageType].Visible = false;
            DataGridViewImageColumn imgCol = new DataGridViewImageColumn();
            imgCol.HeaderText = ColumnNames.MessageType;
            imgCol.Name = ColumnNames.MessageTypeImgCol;
            grid.Columns.Insert(0, imgCol);

            grid.Columns[ColumnNames.Message].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        public void StartListening()
        {
            // Each call adds the handler again, so two calls without StopListening in between make
            // every message appear in two rows.
            _controller.LogMessage += LogMessageHandler;
        }

        public void StopListening()
        {
            _controller.LogMessage -= LogMessageHandler;
        }

        private void LogMessageHandler(DateTime stamp, LogMessageType msgType, SessionType sessionType, string message)
        {
            if (InvokeRequired)
            {
                // Callbacks can arrive on a thread other than the one that owns the control, and
                // the bound DataTable must only change on the UI thread. The call is queued there
                // with the same arguments and this thread returns at once; the queued call runs
                // with InvokeRequired false.
                BeginInvoke(new LogMessageHandler(LogMessageHandler), new object[] { stamp, msgType, sessionType, message });
                return;
            }

            DataRow newRow = _logMessages.NewRow();
            newRow[ColumnNames.Time] = stamp;
            newRow[ColumnNames.MessageType] = msgType;
            newRow[ColumnNames.SessionType] = sessionType;
            newRow[ColumnNames.Message] = message;

            _logMessages.Rows.Add(newRow);

            // Passing true also repaints the child grid, so the new row and its icon get drawn.
            Invalidate(true);
        }

        /// <summary>
        /// Maps each success or failure type to its icon; any value not listed gets the general
        /// icon.
        /// </summary>
        private Image GetImage(LogMessageType mType)
        {
            switch (mType)
            {
                case LogMessageType.Logon:
                    return Resources.login;
                case LogMessageType.LogonFail:
                    return Resources.login_failure;
                case LogMessageType.FileUpload:
                    return Resources.file_uploaded;
                case LogMessageType.FileUploadFail:
                    return Resources.file_upload_failure;
                case LogMessageType.FileDownload:
                    return Resources.file_downloaded;
                case LogMessageType.FileDownloadFail:
                    return Resources.file_download_failure;
                case LogMessageType.FileDelete:
                    return Resources.file_delete;
                case LogMessageType.FileDeleteFail:
                    return Resources.file_delete_failure;
                case LogMessageType.FileRename:
                    return Resources.file_renamed;
                case LogMessageType.FileRenameFail:
                    return Resources.file_rename_failure;
                case LogMessageType.DirectoryListing:
                    return Resources.directory_listed;
                case LogMessageType.DirectoryListingFail:
                    return Resources.directory_listing_failure;
                case LogMessageType.DirectoryCreate:
                    return Resources.directory_created;
                case LogMessageType.DirectoryCreateFail:
                    return Resources.directory_creation_failure;
                case LogMessageType.DirectoryDelete:
                    return Resources.directory_removed;
                case LogMessageType.DirectoryDeleteFail:
                    return Resources.directory_removal_failure;

                default:
                    return Resources.general;
            }
        }

        private void grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only the unbound icon column needs values supplied here; the bound columns read
            // theirs from the DataTable.
            if (!grid.Columns[e.ColumnIndex].Name.Equals(ColumnNames.MessageTypeImgCol))
                return;

            DataGridViewCell msgTypeObjCell = grid.Rows[e.RowIndex].Cells[ColumnNames.MessageType];
            // This is the enum that LogMessageHandler stored in the hidden column of the same row.
            LogMessageType msgType = (LogMessageType)msgTypeObjCell.Value;

            DataGridViewCell thisCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            e.Value = GetImage(msgType);
            thisCell.ToolTipText = msgType.ToString();
        }
    }
}
