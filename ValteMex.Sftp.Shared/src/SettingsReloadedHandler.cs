namespace ValteMex.Sftp.Shared
{
    using System;

    /// <summary>
    /// Server will fire this event after it reloads its settings
    /// </summary>
    public delegate void SettingsReloadedHandler(DateTime reloadTime);    
}
