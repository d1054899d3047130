// Stand-in for AvoEx.AesEncryptor (AvoEx AES helper; not rebuilt): AES-256 in CBC mode with PKCS7
// padding from .NET, with the caller's IV. The key is a setting of this stand-in: the environment
// variable GAME_AES_KEY (any text, hashed with SHA-256), or a fixed default text when it is unset.
// Text is encrypted from UTF-8 into Base64 and back.
using System;
using System.Security.Cryptography;
using System.Text;

namespace AvoEx
{
	public static class AesEncryptor
	{
		private const string DefaultKeyText = "digger-headless-default-key";

		private static byte[] Key
		{
			get {
				string text = Environment.GetEnvironmentVariable("GAME_AES_KEY");
				if (string.IsNullOrEmpty(text))
					text = DefaultKeyText;
				return SHA256.HashData(Encoding.UTF8.GetBytes(text));
			}
		}

		private static Aes Create(byte[] iv)
		{
			Aes aes = Aes.Create();
			aes.Key = Key;
			aes.IV = iv;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			return aes;
		}

		public static byte[] EncryptIV(byte[] data, byte[] iv)
		{
			using (Aes aes = Create(iv))
			using (ICryptoTransform t = aes.CreateEncryptor())
				return t.TransformFinalBlock(data, 0, data.Length);
		}

		public static byte[] DecryptIV(byte[] data, byte[] iv)
		{
			using (Aes aes = Create(iv))
			using (ICryptoTransform t = aes.CreateDecryptor())
				return t.TransformFinalBlock(data, 0, data.Length);
		}

		public static string EncryptIV(string text, byte[] iv)
		{
			return Convert.ToBase64String(EncryptIV(Encoding.UTF8.GetBytes(text), iv));
		}

		public static string DecryptIV(string base64, byte[] iv)
		{
			return Encoding.UTF8.GetString(DecryptIV(Convert.FromBase64String(base64), iv));
		}
	}
}
