/*
 * Computes the software licence key of one hand-held from its serial number. The key is 20
 * upper-case letters and digits, entered in four groups of 5, and comes from a SHA-256 hash of the
 * serial, so it cannot be worked back to the serial. FormDL5 keeps the computed key and compares it
 * with the one stored in the registry. With no serial number the result is null, which never
 * equals an entered or stored key, so the licence check stays in force.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DL5m
{
    public class License
    {
        private const int KEY_LENGTH = 20;
        private const string strKeyChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        public string ComputeLicense(string serial)
        {
            if (string.IsNullOrEmpty(serial) || serial.Trim().Length == 0)
            {
                return null;    // unknown serial number: no key can match
            }

            byte[] aHash;
            using (SHA256 sha = SHA256.Create())
            {
                aHash = sha.ComputeHash(Encoding.UTF8.GetBytes(serial));
            }

            StringBuilder strKey = new StringBuilder(KEY_LENGTH);
            for (int i = 0; i < KEY_LENGTH; i++)
            {
                strKey.Append(strKeyChars[aHash[i] % strKeyChars.Length]);
            }
            return strKey.ToString();
        }
    }
}
