/*
 * Stores typed license objects as encrypted files in one folder, with one file per type named
 * after the type plus ".lic". Save serializes with DataContractSerializer into a DES CryptoStream,
 * and Load goes back the other way by decrypting and then deserializing. Both take one static
 * lock, so reads and writes never overlap within the process. Load reports every failure through
 * its return value, while Save lets exceptions reach the caller. Clone makes a deep copy through
 * the same serializer without encryption.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using JetBrains.Annotations;
using log4net;
using Brarovo.Framework.Common;

namespace Brarovo.Licensing.Client
{
    internal sealed class LicenseInformationAccessor : ILicenseInformationAccessor
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof (LicenseInformationAccessor));

        private const string FileExt = ".lic";

        /// <summary>
        /// Static, so the lock covers every accessor instance and every folder in the process.
        /// </summary>
        private static readonly object syncObj = new object();

        private readonly string licenseInformationFolder;

        private static readonly DESCryptoServiceProvider crypto;
        private static readonly byte[] key;
        private static readonly byte[] iv;

        #region Crypto.

        static LicenseInformationAccessor()
        {
            key = Encoding.ASCII.GetBytes("KEY-HERE");
            iv = Encoding.ASCII.GetBytes("IV--HERE");
            crypto = new DESCryptoServiceProvider();
        }

        private static CryptoStream GetCryptoStream(CryptoStreamMode mode, Stream baseStream)
        {
            // Новое преобразование на каждый поток: под Mono DES-преобразование не переиспользуется (CanReuseTransform == false)
            var transform = mode == CryptoStreamMode.Write ? crypto.CreateEncryptor(key, iv) : crypto.CreateDecryptor(key, iv);
            // The returned stream wraps baseStream, and disposing it also closes the underlying
            // file stream.
            return new CryptoStream(baseStream, transform, mode);
        }

        #endregion

        internal LicenseInformationAccessor(string licenseInformationFolder)
        {
            this.licenseInformationFolder = licenseInformationFolder;
        }

        private static T Decrypt<T>(Stream baseStream)
        {
            using (var cryptoStream = GetCryptoStream(CryptoStreamMode.Read, baseStream))
            {
                var serializer = new DataContractSerializer(typeof (T));
                return (T) serializer.ReadObject(cryptoStream);
            }
        }

        public bool Load<T>(out T obj)
        {
            // Set before any check, so every false return leaves obj as default(T).
            obj = default(T);

            // Only the short type name is used, so a type named LicenseData maps to
            // LicenseData.lic and its namespace plays no part.
            var filePath = Path.Combine(licenseInformationFolder, typeof (T).Name + FileExt);
            Log.DebugFormat("Try load '{0}' from '{1}'", typeof (T).Name, filePath);

            lock (syncObj)
            {
                if (!File.Exists(filePath))
                {
                    Log.Debug("File not found.");
                    return false;
                }

                try
                {
                    using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // A zero-length file is reported as a failed load before deserialization
                        // is attempted.
                        if (stream.Length == 0)
                        {
                            Log.Error("File is empty.");
                            return false;
                        }

                        obj = Decrypt<T>(stream);
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // Any failure to open, decrypt or deserialize is logged at Error and returns
                    // false. A missing file also returns false but logs only at Debug.
                    Log.Error("Loading failed.", e);
                    return false;
                }
            }
        }

        private static void Encrypt<T>(Stream baseStream, T obj)
        {
            using (var cryptoStream = GetCryptoStream(CryptoStreamMode.Write, baseStream))
            {
                var serializer = new DataContractSerializer(typeof (T));
                serializer.WriteObject(cryptoStream, obj);
                // Writes the final padded cipher block before the stream is disposed.
                cryptoStream.FlushFinalBlock();
            }
        }

        public void Save<T>(T obj)
        {
            var filePath = Path.Combine(licenseInformationFolder, typeof (T).Name + FileExt);

            lock (syncObj)
            {
                // FileMode.Create truncates an existing file, FileShare.None keeps other handles
                // out during the write, and WriteThrough asks the system to skip its write cache.
                using (
                    var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None,
                        4 *1024, FileOptions.WriteThrough))
                    Encrypt(stream, obj);
            }
        }

        #region Util methods.

        /// <summary>
        /// Serializes source into memory and reads it back, so the copy shares no object references
        /// with source. T must be serializable by DataContractSerializer.
        /// </summary>
        [NotNull, Pure]
        public static T Clone<T>(T source)
        {
            using (var memoryStream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof (T));
                serializer.WriteObject(memoryStream, source);
                memoryStream.Position = 0;
                var result = serializer.ReadObject(memoryStream);
                return (T) result;
            }
        }

        #endregion
    }
}
