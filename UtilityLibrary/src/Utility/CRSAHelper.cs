/*
 * Creates 2048-bit RSA key pairs, saves them as XML key text in two files under a folder, and
 * encrypts or decrypts short strings with those files. Constructors given a folder record both
 * file paths and create keys at once; the two-argument one keeps existing files younger than a
 * given number of days. Encrypt needs the public-key file and Decrypt the private-key file. Both
 * report any failure as an empty string, which Decrypt also returns for empty input.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public class CRSAHelper
    {
        #region Constant Mumbers
        /// <summary>
        /// Key length for new providers; once FromXmlString loads a key, the file's key decides the
        /// size.
        /// </summary>
        public const int RSA_KEY_SIZE = 2048;

        public const string PUBLIC_KEY_FILENAME = "VelnorioPu.dat";
        public const string PRIVATE_KEY_FILENAME = "VelnorioPr.dat";
        #endregion

        #region Member Variables
        public String FilePath
        {
            get => m_strFilePath;
            set => m_strFilePath = value;
        }
        private String m_strFilePath = String.Empty;
        /// <summary>
        /// These paths stay empty with the parameterless constructor; only the folder constructors
        /// fill them.
        /// </summary>
        public String PublicKeyPath = String.Empty;
        public String PrivateKeyPath = String.Empty;
        #endregion

        #region Constructors
        public CRSAHelper()
        {
        }

        public CRSAHelper(String _strPath)
        {
            m_strFilePath = _strPath;
            PublicKeyPath = Path.Combine(_strPath, PUBLIC_KEY_FILENAME);
            PrivateKeyPath = Path.Combine(_strPath, PRIVATE_KEY_FILENAME);
            GenerateKeys(m_strFilePath);
        }

        public CRSAHelper(String _strPath, Int32 _nDay)
        {
            m_strFilePath = _strPath;
            PublicKeyPath = Path.Combine(_strPath, PUBLIC_KEY_FILENAME);
            PrivateKeyPath = Path.Combine(_strPath, PRIVATE_KEY_FILENAME);
            GenerateKeys(m_strFilePath, _nDay);
        }
        #endregion

        #region Member Function
        /// <summary>
        /// Always overwrites both files with a fresh pair. ToXmlString(false) exports only the
        /// public parameters, and ToXmlString(true) adds the private ones. Setting PersistKeyInCsp
        /// to false in finally keeps the key from remaining in a Windows key container after
        /// disposal.
        /// </summary>
        public void GenerateKeys(String _strPath)
        {
            using (var cryptoServiceProvider = new RSACryptoServiceProvider(RSA_KEY_SIZE))
            {
                try
                {
                    var publicKey = cryptoServiceProvider.ToXmlString(false);
                    var privateKey = cryptoServiceProvider.ToXmlString(true);

                    File.WriteAllText(Path.Combine(_strPath, PUBLIC_KEY_FILENAME), publicKey);
                    File.WriteAllText(Path.Combine(_strPath, PRIVATE_KEY_FILENAME), privateKey);
                }
                finally
                {
                    cryptoServiceProvider.PersistKeyInCsp = false;
                }
            }
        }

        /// <summary>
        /// Replaces the pair only when a file is missing or the private-key file was last written
        /// more than _nDay days ago. For example, with _nDay 30 a file written 29.5 days ago is
        /// kept and one written 30.1 days ago is replaced. A new pair is generated before this
        /// check either way.
        /// </summary>
        public void GenerateKeys(String _strPath, Int32 _nDay)
        {
            using (var cryptoServiceProvider = new RSACryptoServiceProvider(RSA_KEY_SIZE))
            {
                try
                {
                    var publicKey = cryptoServiceProvider.ToXmlString(false);
                    var privateKey = cryptoServiceProvider.ToXmlString(true);

                    String strPublicKeyPath = Path.Combine(_strPath, PUBLIC_KEY_FILENAME);
                    String strPrivateKeyPath = Path.Combine(_strPath, PRIVATE_KEY_FILENAME);

                    if (File.Exists(strPublicKeyPath) == true
                        && File.Exists(strPrivateKeyPath) == true)
                    {
                        DateTime createTimeUtc = File.GetLastWriteTimeUtc(strPrivateKeyPath);
                        TimeSpan timeSpan = DateTime.UtcNow.Subtract(createTimeUtc);
                        if (timeSpan.TotalDays <= _nDay)
                        {
                            return;
                        }
                    }

                    File.WriteAllText(strPublicKeyPath, publicKey);
                    File.WriteAllText(strPrivateKeyPath, privateKey);
                }
                finally
                {
                    cryptoServiceProvider.PersistKeyInCsp = false;
                }
            }
        }

        /// <summary>
        /// Loads the public key from the XML file, encodes the text as UTF-16 and encrypts with
        /// PKCS#1 v1.5 padding (fOAEP false), returning Base64. With a 2048-bit key this padding
        /// allows at most 256 - 11 = 245 bytes, about 122 UTF-16 characters. Longer text fails and,
        /// like any other error, yields an empty string.
        /// </summary>
        public String Encrypt(String _strPlainText, String _strPathToPublicKey)
        {
            using (var cryptoServiceProvider = new RSACryptoServiceProvider(RSA_KEY_SIZE))
            {
                try
                {
                    //get public key
                    var publicKey = File.ReadAllText(_strPathToPublicKey);
                    cryptoServiceProvider.FromXmlString(publicKey);

                    var dataToEncrypt = Encoding.Unicode.GetBytes(_strPlainText);

                    var cypherbytes = cryptoServiceProvider.Encrypt(dataToEncrypt, false);

                    return Convert.ToBase64String(cypherbytes);
                }
                catch
                {
                    return String.Empty;
                }
                finally
                {
                    cryptoServiceProvider.PersistKeyInCsp = false;
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt: it needs the private-key XML file, Base64 input, the same padding and
        /// UTF-16 decoding. Bad Base64, a wrong key or an unreadable file all return an empty
        /// string, which looks the same as empty plaintext.
        /// </summary>
        public String Decrypt(String encryptedText, String pathToPrivateKey)
        {
            if (String.IsNullOrEmpty(encryptedText)) return String.Empty;

            using (var cryptoServiceProvider = new RSACryptoServiceProvider(RSA_KEY_SIZE))
            {
                try
                {
                    var privateKey = File.ReadAllText(pathToPrivateKey);
                    cryptoServiceProvider.FromXmlString(privateKey);

                    var encryptedBytes = Convert.FromBase64String(encryptedText);

                    var plainbytes = cryptoServiceProvider.Decrypt(encryptedBytes, false);

                    return Encoding.Unicode.GetString(plainbytes);
                }
                catch (Exception)
                {
                    return String.Empty;
                }
                finally
                {
                    cryptoServiceProvider.PersistKeyInCsp = false;
                }
            }
        }
        #endregion
    }
}
