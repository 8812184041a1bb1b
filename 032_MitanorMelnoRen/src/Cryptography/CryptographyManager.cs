using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Mitanor.MelnoRen.Cryptography
{
	/// <summary>
	/// How encrypted bytes are written as text. NumericString writes each byte as three decimal
	/// digits, so 7 and 200 give "007200".
	/// </summary>
	public enum CryptographyDisplayMode { NumericString }

	/// <summary>
	/// Reversible encryption of passwords (profiles and Password variables) with AES and a key
	/// fixed in the code. The same text always gives the same result, which login checks rely on
	/// when they compare encrypted passwords.
	/// </summary>
	public static class CryptographyManager
	{
		private static readonly byte[] KEY = {
			0x4D, 0x49, 0x54, 0x41, 0x4E, 0x4F, 0x52, 0x2D, 0x50, 0x41, 0x53, 0x45, 0x4F, 0x2D, 0x4B, 0x31,
			0x9A, 0x27, 0xC3, 0x5E, 0x81, 0x0F, 0x6B, 0xD4, 0x12, 0xE8, 0x73, 0xB6, 0x3C, 0x95, 0x48, 0xF1 };
		private static readonly byte[] IV = {
			0x50, 0x41, 0x53, 0x45, 0x4F, 0x2D, 0x49, 0x56, 0x2A, 0x7C, 0x13, 0xE5, 0x68, 0xB2, 0x0D, 0x9F };

		/// <summary>
		/// Passwords are stored as "nnnnn#password", the form Profile.isPasswordValid splits; the
		/// prefix is fixed here so that the same password always gives the same text.
		/// </summary>
		public static string CryptPassword(string password)
		{
			return Encrypt("00000#" + password, CryptographyDisplayMode.NumericString);
		}

		public static string DecryptPassword(string cryptedPassword)
		{
			string password = Decrypt(cryptedPassword, CryptographyDisplayMode.NumericString);
			return password == null ? null : password.Substring(password.IndexOf('#') + 1);
		}

		public static string Encrypt(string source, CryptographyDisplayMode mode)
		{
			byte[] data = Encoding.UTF8.GetBytes(source);
			using (Aes aes = Aes.Create())
			using (ICryptoTransform encryptor = aes.CreateEncryptor(KEY, IV))
			{
				byte[] crypted = encryptor.TransformFinalBlock(data, 0, data.Length);
				StringBuilder text = new StringBuilder(crypted.Length * 3);
				foreach (byte b in crypted)
				{
					text.Append(b.ToString("000"));
				}
				return text.ToString();
			}
		}

		/// <summary>
		/// An empty or null text is given back as it is (a password never set); text that was not
		/// made by Encrypt throws.
		/// </summary>
		public static string Decrypt(string source, CryptographyDisplayMode mode)
		{
			if (String.IsNullOrEmpty(source))
			{
				return source;
			}
			byte[] crypted = new byte[source.Length / 3];
			for (int i = 0; i < crypted.Length; i++)
			{
				crypted[i] = Convert.ToByte(source.Substring(i * 3, 3));
			}
			using (Aes aes = Aes.Create())
			using (ICryptoTransform decryptor = aes.CreateDecryptor(KEY, IV))
			{
				byte[] data = decryptor.TransformFinalBlock(crypted, 0, crypted.Length);
				return Encoding.UTF8.GetString(data);
			}
		}
	}
}
