/*
 * Holds the server's configuration and converts it to and from an XML file at the path given by
 * SftpConstants.GetFullPathToSettings. ReadSettings starts from the constructor's defaults and
 * overwrites each value whose element is present. It parses leniently through ReadBool and ReadInt
 * and sets the two address lists through setters that run ValidateAddresses. WriteSettings
 * produces the element names ReadSettings looks up, so the two must change together. Some values
 * change on a round trip: an empty operation set reads back as download plus listing, and a null
 * address list reads back as one empty entry.
 */
namespace ValteMex.Sftp.Shared
{
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.ServiceProcess;
    using System.Xml;

    /// <summary>
    /// All server settings stored in single structure
    /// </summary>
    [Guid("DE70E0FA-17D6-4b11-8828-AEF399904EF4")]
    [ComVisible(true)]
    public sealed class SftpServerSettings
    {
        /// <summary>
        /// Both lists hold addresses as written, optionally with a /prefix; the setters check the
        /// format but store the caller's array as given, without trimming.
        /// </summary>
        private string[] _bindingAddresses;
        private string[] _blockedAddresses;
        private byte[] _privateKey;

        /// <summary>
        /// These defaults apply when the settings file or a given element is absent: listen on
        /// every IPv4 and IPv6 interface on port 22 and allow both protocols and all operations.
        /// Users stays null and the two Int32 settings stay 0.
        /// </summary>
        public SftpServerSettings()
        {
            this._bindingAddresses = new[] { "0.0.0.0", "::" };
            this._blockedAddresses = new string[0];
            this.PortNumber = 22;
            this.RootDirectory = "C:\\SFTP_Root";
            this.AllowScp = this.AllowSftp = true;
            this.AllowFileOverwrite = true;
            this.AutoRenameOnOverwrite = true;
            this.AllowedOps = AllowedOperationFlags.All;
        }

        public string[] BindingAddresses
        {
            get
            {
                return this._bindingAddresses;
            }

            set
            {
                // Null passes validation, so the list may be set to null; blank entries are
                // skipped, so { "", " " } is accepted too. Because the throw comes before the
                // assignment, an invalid list leaves the previous value in place.
                if (!ValidateAddresses(value))
                {
                    throw new ArgumentOutOfRangeException(
                        "BindingAddresses",
                        "One or more IP addresses were improperly formatted:"
                        + Environment.NewLine + String.Join(",", value));
                }

                this._bindingAddresses = value;
            }
        }

        public string[] BlockedAddresses
        {
            get
            {
                return this._blockedAddresses;
            }

            set
            {
                if (!ValidateAddresses(value))
                {
                    throw new ArgumentOutOfRangeException(
                        "BlockedAddresses",
                        "One or more IP addresses were improperly formatted." + Environment.NewLine
                        + String.Join(",", value));
                }

                this._blockedAddresses = value;
            }
        }

        public UInt16 PortNumber { get; set; }

        public string RootDirectory { get; set; }

        public bool AllowScp { get; set; }

        public bool AllowSftp { get; set; }

        public AllowedOperationFlags AllowedOps { get; set; }

        public bool AllowFileOverwrite { get; set; }

        public bool AutoRenameOnOverwrite { get; set; }

        public SftpUsers Users { get; set; }

        public Int32 PreferredProtocolVersion { get; set; }

        public Int32 ClientAliveInterval { get; set; }


        /// <summary>
        /// Determines whether the addresses are valid or not.
        /// </summary>
        /// <param name="addresses">IP addresses, optionally in CIDR notation</param>
        /// <returns>True if all of the addresses are valid, otherwise false</returns>
        public static bool ValidateAddresses(string[] addresses)
        {
            // A null array counts as valid, and an empty array also returns true because the loop
            // never runs.
            if (addresses == null)
            {
                return true;
            }

            IPAddress parsedAddress;

            foreach (var addr in addresses)
            {
                // Empty and whitespace-only entries are ignored rather than rejected, which lets
                // an empty XML element, split into one empty string, pass.
                if (String.IsNullOrEmpty(addr) || String.IsNullOrEmpty(addr.Trim()))
                {
                    continue;
                }

                if (addr.Contains("/"))
                {
                    // CIDR address
                    var cidrAddressSplit = addr.Trim().Split('/');

                    if (cidrAddressSplit.Length != 2)
                    {
                        return false;
                    }

                    if (!IPAddress.TryParse(cidrAddressSplit[0].Trim(), out parsedAddress))
                    {
                        return false;
                    }

                    int cidrPrefix;
                    if (!Int32.TryParse(cidrAddressSplit[1].Trim(), out cidrPrefix))
                    {
                        return false;
                    }

                    // Int32.TryParse accepts a sign, so "-1" parses and has to be rejected here.
                    if (cidrPrefix < 0)
                    {
                        return false;
                    }

                    switch (parsedAddress.AddressFamily)
                    {
                        case System.Net.Sockets.AddressFamily.InterNetwork:
                            {
                                // IPv4
                                if (cidrPrefix > 32)
                                {
                                    return false;
                                }
                                else
                                {
                                    // This continue, and the one in the IPv6 branch, moves on to
                                    // the next address in the foreach; the switch itself is not a
                                    // loop.
                                    continue;
                                }
                            }

                        case System.Net.Sockets.AddressFamily.InterNetworkV6:
                            {
                                // IPv6
                                if (cidrPrefix > 128)
                                {
                                    return false;
                                }
                                else
                                {
                                    continue;
                                }
                            }

                        // Any family other than IPv4 or IPv6 is treated as invalid.
                        default:
                            {
                                return false;
                            }
                    }
                }
                else
                {
                    // simple address
                    if (!IPAddress.TryParse(addr, out parsedAddress))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <returns>SftpServerSettings structure which contains settings loaded from file</returns>
        public static SftpServerSettings ReadSettings()
        {
            // Every early return below hands back these defaults, so a missing file, or one that
            // is not well-formed XML, silently yields the default configuration. Other I/O errors
            // from Load are not caught.
            var result = new SftpServerSettings();
            var pathToSettings = SftpConstants.GetFullPathToSettings();
            if (!File.Exists(pathToSettings))
            {
                return result;
            }

            var doc = new XmlDocument();

            try
            {
                doc.Load(pathToSettings);
            }
            catch (XmlException)
            {
                return result;
            }

            XmlElement el = doc.SelectSingleNode("Settings/BindingAddresses") as XmlElement;
            if (el != null)
            {
                result.BindingAddresses = Array.ConvertAll((el.InnerText ?? String.Empty).Trim().Split(','), a => a.Trim());
            }

            el = doc.SelectSingleNode("Settings/BlockedAddresses") as XmlElement;
            if (el != null)
            {
                result.BlockedAddresses = Array.ConvertAll((el.InnerText ?? String.Empty).Trim().Split(','), a => a.Trim());
            }

            el = doc.SelectSingleNode("Settings/PortNumber") as XmlElement;
            UInt16 portValue;
            if (el != null)
            {
                // Non-numeric text, or a value outside 0-65535 such as "70000", fails to parse and
                // aborts loading with FormatException instead of falling back to 22.
                if (!UInt16.TryParse((el.InnerText ?? String.Empty).Trim(), out portValue))
                {
                    throw new FormatException("Unable to read port number from string \"" + el.InnerText + "\".");
                }
                else
                {
                    result.PortNumber = portValue;
                }
            }

            el = doc.SelectSingleNode("Settings/RootDirectory") as XmlElement;
            if (el != null)
            {
                // Only absolute paths are accepted: "SFTP_Root" is rejected here, while "D:\Data"
                // passes this check.
                if (!Path.IsPathRooted((el.InnerText ?? String.Empty).Trim()))
                {
                    throw new FormatException(
                        "Specified RootDirectory \"" + el.InnerText.Trim() + "\" is not an absolute path.");
                }
                else if (Path.GetPathRoot(el.InnerText.Trim()).StartsWith(@"\\")
                    || new DriveInfo(Path.GetPathRoot(Path.GetFullPath(el.InnerText.Trim()))).DriveType == DriveType.Network)
                {
                    throw new FormatException(
                        "Specified RootDirectory \"" + el.InnerText.Trim() + "\" is mapped network drive.");
                }
                else
                {
                    // This is reached only for rooted, local paths. A UNC root such as
                    // "\\server\share" fails the StartsWith test, and a drive letter whose
                    // DriveInfo reports DriveType.Network, such as a mapped share, is rejected by
                    // the second test.
                    result.RootDirectory = el.InnerText.Trim();
                }
            }

            el = doc.SelectSingleNode("Settings/AllowScp") as XmlElement;
            // A missing, blank or unparsable element leaves each of these four switches enabled,
            // matching the constructor.
            result.AllowScp = ReadBool(el, true);

            el = doc.SelectSingleNode("Settings/AllowSftp") as XmlElement;
            result.AllowSftp = ReadBool(el, true);

            el = doc.SelectSingleNode("Settings/AllowFileOverwrite") as XmlElement;
            result.AllowFileOverwrite = ReadBool(el, true);

            el = doc.SelectSingleNode("Settings/AutoRenameOnOverwrite") as XmlElement;
            result.AutoRenameOnOverwrite = ReadBool(el, true);

            el = doc.SelectSingleNode("Settings/PreferredProtocol") as XmlElement;
            // The element is named PreferredProtocol while the property is
            // PreferredProtocolVersion, and WriteSettings uses the same element name. Missing or
            // non-numeric text gives 0.
            result.PreferredProtocolVersion = ReadInt(el, 0);

            el = doc.SelectSingleNode("Settings/ClientAliveInterval") as XmlElement;
            result.ClientAliveInterval = ReadInt(el, 0);

            // read allowed operations
            var ops = AllowedOperationFlags.None;
            
            // Unlike the switches above, each operation defaults to off. Its bit is set only when
            // the element under Ops holds text that Boolean.TryParse reads as true, such as "True"
            // or "true".
            el = doc.SelectSingleNode("Settings/Ops/UploadFile") as XmlElement;
            if (ReadBool(el, false))
            {
                ops |= AllowedOperationFlags.UploadFile;
            }

            el = doc.SelectSingleNode("Settings/Ops/DownloadFile") as XmlElement;
            if (ReadBool(el, false))
            {
                ops |= AllowedOperationFlags.DownloadFile;
            }

            el = doc.SelectSingleNode("Settings/Ops/RenameFile") as XmlElement;
            if (ReadBool(el, false))
            {
                ops |= AllowedOperationFlags.RenameFile;
            }

            el = doc.SelectSingleNode("Settings/Ops/ListDir") as XmlElement;
            if (ReadBool(el, false))
            {
                ops |= AllowedOperationFlags.ListDir;
            }

            el = doc.SelectSingleNode("Settings/Ops/DeleteFile") as XmlElement;
            if (ReadBool(el, false))
            {
                ops |= AllowedOperationFlags.DeleteFile;
            }

            el = doc.SelectSingleNode("Settings/Ops/CreateDir") as XmlElement;
            if (ReadBool(el, false))
            {
                ops |= AllowedOperationFlags.CreateDir;
            }

            el = doc.SelectSingleNode("Settings/Ops/RemoveDir") as XmlElement;
            if (ReadBool(el, false))
            {
                ops |= AllowedOperationFlags.RemoveDir;
            }

            el = doc.SelectSingleNode("Settings/Users") as XmlElement;
            if (el != null)
            {
                // Without a Users element the property stays null, as in a fresh instance.
                result.Users = new SftpUsers(el);
            }

            // If no operation was enabled, including when the Ops element is absent, the result is
            // DownloadFile | ListDir (0x2 | 0x8 = 0xA) rather than the constructor's All. A loaded
            // configuration therefore never ends up with no permitted operation.
            if (ops == AllowedOperationFlags.None)
            {
                ops = AllowedOperationFlags.DownloadFile | AllowedOperationFlags.ListDir;
            }

            result.AllowedOps = ops;

            return result;
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        /// <param name="settings">The settings to save</param>
        internal static void WriteSettings(SftpServerSettings settings)
        {
            // The whole document is built in memory before the file is touched. Element order
            // differs from ReadSettings, which does no harm because reading looks up each element
            // by path.
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Settings"));

            XmlElement el = doc.CreateElement("BindingAddresses");
            // A null list is written as an empty element, which ReadSettings turns back into a
            // single empty entry rather than null.
            el.InnerText = String.Join(",", settings.BindingAddresses ?? new string[0]);
            doc.DocumentElement.AppendChild(el);

            el = doc.CreateElement("BlockedAddresses");
            // Appending before setting InnerText has the same effect, because el refers to the
            // node already in the tree.
            doc.DocumentElement.AppendChild(el);
            el.InnerText = String.Join(",", settings.BlockedAddresses ?? new string[0]);

            el = doc.CreateElement("PortNumber");
            el.InnerText = settings.PortNumber.ToString();
            doc.DocumentElement.AppendChild(el);

            el = doc.CreateElement("RootDirectory");
            doc.DocumentElement.AppendChild(el);
            el.InnerText = settings.RootDirectory;

            el = doc.CreateElement("AllowScp");
            // Boolean.ToString writes "True" or "False", which ReadBool parses back.
            el.InnerText = settings.AllowScp.ToString();
            doc.DocumentElement.AppendChild(el);

            el = doc.CreateElement("PreferredProtocol");
            el.InnerText = settings.PreferredProtocolVersion.ToString();
            doc.DocumentElement.AppendChild(el);

            el = doc.CreateElement("ClientAliveInterval");
            el.InnerText = settings.ClientAliveInterval.ToString();
            doc.DocumentElement.AppendChild(el);

            el = doc.CreateElement("AllowSftp");
            el.InnerText = settings.AllowSftp.ToString();
            doc.DocumentElement.AppendChild(el);

            el = doc.CreateElement("AllowFileOverwrite");
            el.InnerText = settings.AllowFileOverwrite.ToString();
            doc.DocumentElement.AppendChild(el);

            el = doc.CreateElement("AutoRenameOnOverwrite");
            el.InnerText = settings.AutoRenameOnOverwrite.ToString();
            doc.DocumentElement.AppendChild(el);

            // When Users is null the element is left out, and ReadSettings then keeps Users null.
            if (settings.Users != null)
            {
                el = doc.CreateElement("Users");
                doc.DocumentElement.AppendChild(el);

                settings.Users.Serialize(el);
            }

            // add allowed operations
            var ops = doc.CreateElement("Ops");
            doc.DocumentElement.AppendChild(ops);

            // These are the seven single-bit flags, with All and None left out. Each element name
            // comes from op.ToString(), so it must match one of the Settings/Ops paths that
            // ReadSettings queries.
            var domain = new AllowedOperationFlags[]
            {
                AllowedOperationFlags.UploadFile,
                AllowedOperationFlags.DownloadFile,
                AllowedOperationFlags.RenameFile,
                AllowedOperationFlags.ListDir,
                AllowedOperationFlags.DeleteFile,
                AllowedOperationFlags.CreateDir,
                AllowedOperationFlags.RemoveDir
            };

            foreach (var op in domain)
            {
                // Only enabled operations get an element, and absent ones read back as off. If
                // AllowedOps is None, the Ops element stays empty and reads back as DownloadFile |
                // ListDir.
                if ((settings.AllowedOps & op) != 0)
                {
                    el = doc.CreateElement(op.ToString());
                    el.InnerText = true.ToString();
                    ops.AppendChild(el);
                }
            }

            // Any existing file is overwritten, and a null encoding makes XmlTextWriter write
            // UTF-8. The ValteMex folder is not created here, so the call fails if it does not
            // exist yet.
            using (var xw = new XmlTextWriter(SftpConstants.GetFullPathToSettings(), null))
            {
                xw.Formatting = Formatting.Indented;
                xw.Indentation = 4;
                doc.WriteTo(xw);
                xw.Close();
            }
        }

        /// <summary>
        /// Returns defaultVal for a missing element, for blank text, or for text Boolean.TryParse
        /// rejects such as "yes" or "1", so a bad value never throws.
        /// </summary>
        private static bool ReadBool(XmlElement elem, bool defaultVal)
        {
            if (elem == null)
            {
                return defaultVal;
            }

            if ((elem.InnerText ?? String.Empty).Trim().Length == 0)
            {
                return defaultVal;
            }

            bool result;
            if (Boolean.TryParse(elem.InnerText.Trim(), out result))
            {
                return result;
            }

            return defaultVal;
        }

        /// <summary>
        /// Follows the same lenient rules as ReadBool for Int32: " 30 " gives 30 after trimming,
        /// while "abc", or "3000000000", which overflows Int32, gives defaultVal.
        /// </summary>
        private static Int32 ReadInt(XmlElement elem, Int32 defaultVal)
        {
            if (elem == null)
            {
                return defaultVal;
            }

            if ((elem.InnerText ?? String.Empty).Trim().Length == 0)
            {
                return defaultVal;
            }

            Int32 result;
            if (Int32.TryParse(elem.InnerText.Trim(), out result))
            {
                return result;
            }

            return defaultVal;
        }
    }
}
