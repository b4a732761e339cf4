/*
 * Holds an in-memory map from username to a stored password string and checks logins against it.
 * The internal constructor loads the map from user elements of an XML element, and Serialize
 * writes the same elements back. Add stores a salted PBKDF2-SHA256 value, and Validate also
 * accepts entries holding an unsalted SHA-1 hash; the two kinds are told apart by whether the text
 * contains a '$' separator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using System.Runtime.InteropServices;

namespace ValteMex.Sftp.Shared
{
    [ComVisible(true), Guid("EBDBB05C-8E4B-4cd4-A5FF-B4889B1B6A23")]
    public sealed class SftpUsers
    {
        /// <summary>
        /// The count is not stored with each entry, so changing it makes existing salted entries
        /// fail to validate.
        /// </summary>
        private const int HASH_ITERATIONS = 10000;

        private Dictionary<string, string> _users;
        private SHA1CryptoServiceProvider _crypto;

        public SftpUsers()
        {
            _users = new Dictionary<string, string>();
            _crypto = new SHA1CryptoServiceProvider();
        }

        internal SftpUsers(XmlElement elem)
            : this()
        {
            foreach (XmlElement userEle in elem.SelectNodes("user"))
            {
                // Assigning through the indexer means a username that appears twice keeps the last
                // element's value; Trim drops whitespace around the text.
                _users[userEle.GetAttribute("username")] = userEle.InnerText.Trim();
            }
        }

        /// <summary>
        /// Remove all users from the user store
        /// </summary>
        public void Clear()
        {
            _users.Clear();
        }

        /// <summary>
        /// Number of users in the store
        /// </summary>
        public int Count
        {
            get { return _users.Count; }
        }

        /// <summary>
        /// Add a user to the store
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        public void Add(string username, string password)
        {
            // a random salt and a slow key derivation, stored as "salt$hash"
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            // The stored text is 24 base64 characters for the 16-byte salt, then '$', then 44
            // base64 characters for the 32-byte key. Adding an existing username replaces its
            // password.
            _users[username] = Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(HashPassword(password, salt));
        }

        /// <summary>
        /// Remove a user from the store
        /// </summary>
        /// <param name="username">Username</param>
        public void Remove(string username)
        {
            if (_users.ContainsKey(username))
            {
                _users.Remove(username);
            }
        }

        /// <summary>
        /// Checks to see if a user exists in the store
        /// </summary>
        /// <param name="username">Username to find</param>
        /// <returns>True if the user is in the store, False otherwise</returns>
        public bool ContainsUser(string username)
        {
            return _users.ContainsKey(username);
        }
        
        /// <summary>
        /// Validates a username and password combination
        /// </summary>
        /// <param name="username">Username to validate</param>
        /// <param name="password">Password to validate</param>
        /// <returns>
        /// True if the username/password combination is valid, False
        /// if the username isn't found, or the password is incorrect.
        /// </returns>
        public bool Validate(string username, string password)
        {
            if (!_users.ContainsKey(username))
                return false;

            string stored = _users[username];
            // Base64 text never contains '$', so the first one marks the boundary between salt and
            // hash; a value without one is an unsalted SHA-1 entry.
            int sep = stored.IndexOf('$');
            if (sep >= 0)
            {
                byte[] salt = Convert.FromBase64String(stored.Substring(0, sep));
                // Deriving again with the stored salt and the same iteration count reproduces the
                // stored key only for the right password.
                return string.Equals(Convert.ToBase64String(HashPassword(password, salt)), stored.Substring(sep + 1));
            }

            // entries written before salting hold a plain SHA-1 hash
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
            byte[] hash = _crypto.ComputeHash(passwordBytes);
            return string.Equals(Convert.ToBase64String(hash), stored);
        }

        private static byte[] HashPassword(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, HASH_ITERATIONS, HashAlgorithmName.SHA256))
                return kdf.GetBytes(32);
        }

        /// <summary>
        /// List out all the usernames in the store
        /// </summary>
        /// <returns>The usernames in the store</returns>
        public IEnumerable<string> GetUsernames()
        {
            // This is the dictionary's live key collection, so adding or removing users while
            // enumerating it throws.
            return _users.Keys;
        }

        internal void Serialize(XmlElement elem)
        {
            XmlElement userEle;
            foreach (string userName in _users.Keys)
            {
                userEle = elem.OwnerDocument.CreateElement("user");
                userEle.SetAttribute("username", userName);
                // Values are written exactly as stored, so an unsalted SHA-1 entry keeps that form
                // until the user is added again.
                userEle.InnerText = _users[userName];
                elem.AppendChild(userEle);
            }
        }
    }
}
