using System;
using System.Security.Cryptography;
using System.Text;

namespace CodeClient.AppCode
{
    /// <summary>
    /// Triple DES (CBC, PKCS7) over UTF-8 text, with base64 cipher text. A 16-byte key is two-key
    /// Triple DES (K1, K2, K1); the block is 8 bytes, so only the first 8 bytes of the IV are used.
    /// </summary>
    public class cTripleDES
    {
        private readonly byte[] m_key;
        private readonly byte[] m_iv;

        public cTripleDES(byte[] key, byte[] iv)
        {
            m_key = new byte[24];
            Array.Copy(key, m_key, Math.Min(key.Length, 24));
            if (key.Length == 16)
                Array.Copy(key, 0, m_key, 16, 8);
            m_iv = new byte[8];
            Array.Copy(iv, m_iv, Math.Min(iv.Length, 8));
        }

        public string Encrypt(string text)
        {
            using (TripleDES des = Create())
            {
                byte[] input = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.EncryptCbc(input, m_iv));
            }
        }

        public string Decrypt(string text)
        {
            using (TripleDES des = Create())
            {
                byte[] output = des.DecryptCbc(Convert.FromBase64String(text), m_iv);
                return Encoding.UTF8.GetString(output);
            }
        }

        private TripleDES Create()
        {
            TripleDES des = TripleDES.Create();
            des.Key = m_key;
            return des;
        }
    }
}
