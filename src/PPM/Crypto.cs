using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PPM
{
	/// <summary>
	/// Encrypt/Decript class
	/// </summary>
	internal class Crypto : IDisposable
	{
		#region Fields
		/// <summary>
		/// Crypto direction
		/// </summary>
		public enum CryptoDirection {
			/// <summary>
			/// Crypting
			/// </summary>
			Encrypt = 0,
			/// <summary>
			/// Decrypting
			/// </summary>
			Decrypt = 1,
		}
		/// <summary>
		/// Temp file path
		/// </summary>
		private string tempFilePath;
		#endregion

		#region Constructors
		/// <summary>
		/// Crypto class constructor
		/// </summary>
		public Crypto()
		{
        }
		#endregion

		#region Properties
		/// <summary>
		/// Yields null when no temp file exists, either before the first temp encryption or after
		/// Dispose has removed it.
		/// </summary>
		public string TempFilePath
		{
			get
			{
				if (!File.Exists(tempFilePath))
					return null;
				return tempFilePath;
			}
		}
		#endregion

		#region Interface implementation
		/// <summary>
		/// Free resourses
		/// </summary>
		public void Dispose()
		{
			// remove temp file
			if (File.Exists(tempFilePath))
				File.Delete( tempFilePath );
		}
		#endregion

		#region Methods
		#region IO operation
		/// <summary>
		/// Read file
		/// </summary>
		/// <param name="fname">File to read</param>
		/// <param name="potok">External buffer for reading file</param>
		private static void ReadFile(string fname, out byte[] potok)
		{
			// check file
			if ( !File.Exists(fname) )
				throw new Exception(string.Format("File {0} not exists", fname));

			// open file
			using( FileStream fileStream = new FileStream( fname, FileMode.Open ) )
			{
				// check permissions
				if (!fileStream.CanRead)
					throw new Exception(string.Format("Permission denied for file {0}: can't read file", fname));

				// allocate memory for  contents
				potok = new byte[ fileStream.Length ];

				// read whole file
				if ( fileStream.Length != fileStream.Read(potok, 0, (int)fileStream.Length) )				
					throw new Exception("Read error: ");

				fileStream.Close();
			} // using fileStream
		}

		/// <summary>
		/// Write to file
		/// </summary>
		/// <param name="fname">File to write</param>
		/// <param name="potok">Buffer that contained data to write</param>
		private static void WriteFile(string fname, byte[] potok)
		{
			// open file
			using( FileStream fileStream = new FileStream( fname, FileMode.OpenOrCreate ) )
			{
				// OpenOrCreate keeps existing content, so truncating first stops a shorter output
				// from leaving old trailing bytes.
				fileStream.SetLength(0);

				// check permissions
				if (!fileStream.CanWrite)
					throw new Exception(string.Format("Permission denied for file {0}: can't write file", fname));
				
				// write whole file
				fileStream.Write(potok, 0, potok.Length);
				
				fileStream.Close();
			} // using fileStream
		}
		#endregion

		#region Crypto operation
		/// <summary>
		/// Encrypt file
		/// </summary>
		/// <param name="inFile">Input file</param>
		/// <param name="outFile">Output file</param>
		/// <param name="pass">Pass</param>
		/// <param name="direction">Encrypt or decrypt</param>
		public void CryptoFile(string inFile, string outFile, string pass, CryptoDirection direction)
		{
			// check pass
			if (pass == null || pass.Length == 0)
				throw new Exception("Pass invalide");

			// get hash from key
			pass = GetHash(pass);
			// Any failure is rethrown as a plain Exception with only the message, so callers
			// cannot catch IOException or other specific types.
			try
			{
				// try to encrypt
				// collecting memory
				GC.Collect();
				
				// get data
				byte[] data;
				// The whole file is held in memory and the same buffer is transformed in place,
				// then written out.
				ReadFile(inFile, out data);

				// crypto
				Vizhener(ref data, pass, direction);

				// write data
				WriteFile(outFile, data);
			}
			catch(Exception exc)
			{
				// translate error
				throw new Exception( exc.Message );
			}
		}

		/// <summary>
		/// Encrypt data to file
		/// </summary>
		/// <param name="data">Raw data</param>
		/// <param name="outFile">Output file</param>
		/// <param name="pass">Pass</param>
		/// <param name="direction">Encrypt or decrypt</param>
		public void CryptoFile(byte[] data, string outFile, string pass, CryptoDirection direction)
		{
			// check pass
			if (pass == null || pass.Length == 0)
				throw new Exception("Pass invalide");

			// crypto
			Vizhener(ref data, GetHash(pass), direction);

			// write data
			WriteFile(outFile, data);
		}

		/// <summary>
		/// Encrypt to temp file
		/// </summary>
		/// <param name="inFile">Input file</param>
		/// <param name="pass">Pass</param>
		/// <param name="direct">Encrypt or decrypt</param>
		/// <returns>Encrypted file path</returns>
		public string   CryptoFile(string inFile, string pass, CryptoDirection direct)
		{
			// remove old temp file
			Dispose();
			
			// create new 
			try
			{
				// GetTempFileName creates an empty file, and the path is stored before encrypting,
				// so Dispose still removes it if encryption fails.
				tempFilePath = Path.GetTempFileName();
			}
			catch(IOException exc)
			{
				throw new Exception( exc.Message );
			}

			// encrypt to temp file
			CryptoFile(inFile, tempFilePath, pass, direct);
			
			// return temp file
			return tempFilePath;
		}

		/// <summary>
		/// Vizhener algorithm (encrypt/decrypt)
		/// </summary>
		/// <param name="data">Raw data</param>
		/// <param name="pass">Pass</param>
		/// <param name="direction">Encrypt or decrypt</param>
		private static void     Vizhener(ref byte[] data, string pass, CryptoDirection direction)
		{
			int i;
			// The key is GetHash output: 16 hash bytes as dash-separated hex pairs, 47 ASCII
			// characters. So the byte cast loses nothing and the key repeats every 47 bytes.
			int passPos = 0;

			// for all chars
			for(i = 0; i < data.Length; i++)
			{
				// cycle passPos
				if (passPos >= pass.Length)
					passPos = 0;

				// scips for modulo 256
				int tmp = 0;
				// A direction outside the enum leaves tmp at 0, so that byte becomes 0.
				switch(direction)
				{
				case CryptoDirection.Encrypt:
					tmp = data[i] + (byte)(pass[passPos]);
					break;
				case CryptoDirection.Decrypt:
					// Example: byte 250 with key byte 52 encrypts to 302 % 256 = 46, and decrypts
					// as 46 - 52 = -6, giving 256 - 6 = 250.
					tmp = data[i] - (byte)(pass[passPos]);
					break;
				}
				
				// '%'-with sign only
				data[i] =  (byte)( tmp < 0 ?  256 - Math.Abs(tmp) : tmp % 256);

				// next pass char
				passPos++;
			} // end for
		}

		/// <summary>
		/// Get hash from string
		/// </summary>
		/// <param name="key">Input string</param>
		/// <returns>Hashed string</returns>
		internal static string GetHash(string key)
		{
			// hash
			MD5CryptoServiceProvider md5Hash = new MD5CryptoServiceProvider();

			// set to encode
			md5Hash.ComputeHash( new UnicodeEncoding().GetBytes(key));

			// return it
			return  BitConverter.ToString(md5Hash.Hash);
		}
		#endregion
		#endregion
	}
}
