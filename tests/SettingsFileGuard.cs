using System;
using System.IO;
using Xunit;
using ValteMex.Sftp.Shared;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValteMex.Sftp.Tests
{
    /// <summary>
    /// Makes the settings folder that WriteSettings needs, and puts the machine's own settings file
    /// back as it found it.
    /// </summary>
    public class SettingsFileGuard : IDisposable
    {
        protected readonly string SettingsPath = SftpConstants.GetFullPathToSettings();
        private readonly byte[] _saved;

        public SettingsFileGuard()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            _saved = File.Exists(SettingsPath) ? File.ReadAllBytes(SettingsPath) : null;
        }

        public virtual void Dispose()
        {
            if (_saved != null)
                File.WriteAllBytes(SettingsPath, _saved);
            else
                File.Delete(SettingsPath);
        }
    }
}
