/*
 * Fingerprints a file by the MD5 hash of its contents, written as lowercase hex. The FileInfo
 * constructor opens the file, hands the stream to Digest, and Digest passes the raw hash to
 * HashToString. Failures are recorded in Error instead of being thrown.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace PrineVan
{
    /// <summary>
    /// Summary description for iCatFile.
    /// </summary>
    public class iCatFile
    {
        private string m_MD5Digest;
        private string m_error;
        private FileInfo m_fileinfo;

        public iCatFile() { }

        public iCatFile(System.IO.FileInfo FileInformation)
        {
            try
            {
                m_fileinfo = FileInformation;
                // Opened read-only; the using block closes the stream even when hashing throws.
                using(FileStream fsFile = new FileStream(FileInformation.FullName, FileMode.Open, FileAccess.Read))
                {
                    m_MD5Digest = this.Digest(fsFile);
                }
            }
            catch(Exception oError)
            {
                // Not rethrown, so a caller gets an object whose MD5Digest is still null.
                m_error = oError.Message;
            } //catch
        } //constructor

        public string MD5Digest
        {
            get { return m_MD5Digest;}
        }

        public string Error
        {
            get { return m_error;}
        }

        //MD5 hashing functions. Used to calculate unique fingerprints across files.
        protected string HashToString(byte[] MD5Hash)
        {
            StringBuilder sbHash = new StringBuilder(MD5Hash.Length);

            for (int iHash = 0;iHash < MD5Hash.Length;iHash++)
            {
                // Each byte becomes two lowercase hex digits, so a 16-byte MD5 hash gives 32
                // characters.
                sbHash.Append(MD5Hash[iHash].ToString("x2"));
            } //for

            return sbHash.ToString();
        } //HashToString

        protected string Digest(System.IO.FileStream FileStreamObject)
        {
            MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider();

            return this.HashToString(csp.ComputeHash(FileStreamObject));
        } //Digest

        protected string Digest(byte[] byteArray)
        {
            MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider();

            return this.HashToString(csp.ComputeHash(byteArray));
        } //Digest
    }
}
