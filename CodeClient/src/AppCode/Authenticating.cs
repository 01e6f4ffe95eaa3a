/*
 * Wraps cTripleDES in two static string helpers, each building a new instance from fixed ASCII key
 * and IV strings and passing the text on to it.
 */
using System.Data;
using System.Text;

namespace CodeClient.AppCode
{
    public class Authenticating
    {
        public static string EncryptDES(string plainText)
        {
            cTripleDES te = new cTripleDES(Encoding.ASCII.GetBytes("YOUR_KEY_16CHARS"), Encoding.ASCII.GetBytes("YOUR_IV_16_CHARS"));
            return te.Encrypt(plainText);
        }

        public static string DecryptDES(string cipherText)
        {
            // Key and IV bytes match those in EncryptDES exactly.
            cTripleDES te = new cTripleDES(Encoding.ASCII.GetBytes("YOUR_KEY_16CHARS"), Encoding.ASCII.GetBytes("YOUR_IV_16_CHARS"));
            return te.Decrypt(cipherText);
        }
    }
}
