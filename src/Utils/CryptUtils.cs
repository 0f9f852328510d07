/*
 * Decrypts Base64 text with TripleDES in ECB mode with PKCS7 padding, using the static key, and
 * returns the UTF-8 plaintext. It also produces a hex MD5 digest of a string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace PistolGrip.Utils
{
	internal class CryptUtils
	{
		// Placeholder key
		private static byte[] key = {
			0x00,0x01,0x02,0x03,0x04,0x05,0x06,0x07,
			0x08,0x09,0x0a,0x0b,0x0c,0x0d,0x0e,0x0f,
			0x10,0x11,0x12,0x13,0x14,0x15,0x16,0x17};

		public static string Decrypt(string input)
		{
			// Any failure, such as invalid Base64 or bad padding, returns null instead of
			// throwing.
			try
			{
			byte [] bytes = Convert.FromBase64String(input);
			TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
			DES.KeySize = 128;
			DES.Key = key;
			DES.Mode = CipherMode.ECB;
			DES.Padding = PaddingMode.PKCS7;
			ICryptoTransform DESDecrypt = DES.CreateDecryptor();
			byte [] cleartext = DESDecrypt.TransformFinalBlock(bytes, 0, bytes.Length);
			DES.Clear();
			return Encoding.UTF8.GetString(cleartext,0,cleartext.Length);
			}
			catch(Exception)
			{
				return null;
			}
		}

		public static string Hash(string input)
		{
			// The 16-byte digest becomes 32 uppercase hex characters once BitConverter's dashes
			// are removed.
			string output = BitConverter.ToString(new MD5CryptoServiceProvider().ComputeHash(UTF8Encoding.UTF8.GetBytes(input))).Replace("-", String.Empty);
			return output;
		}
	}
}
