using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Base
{
    public static class UniqueIdentifier
    {
        /// <summary>
        /// The operating system's name and version, e.g. "Linux 6.1.0-18-amd64 #1 SMP ..."
        /// </summary>
        public static string GetOSFriendlyName()
        {
            return RuntimeInformation.OSDescription.Trim();
        }

        /// <summary>
        /// An id for this user on this computer that stays the same between runs: a hash of the
        /// machine and user names, so neither name is sent itself.
        /// </summary>
        public static string GetUniqueIdentifier()
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
                return string.Concat(hash.Take(16).Select(b => b.ToString("x2")));
            }
        }
    }
}
