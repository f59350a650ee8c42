/*
 * Encrypts and decrypts files with RijndaelManaged, whose defaults are CBC mode and PKCS7 padding.
 * MTD_FileWriteFunc encrypts a file under a freshly generated 128-bit key and writes the
 * ciphertext and the raw key to two separate files. The two read functions take such a pair,
 * decrypt it, and copy the result into a caller-supplied native buffer. All three take
 * null-terminated sbyte* paths and return a size or status. Any exception becomes -1 or -2, so
 * nothing is thrown back to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;

internal class CopyrightEncryption
{
	/// <summary>
	/// Encrypts source with the given key and IV. A null or empty source, Key or IV throws
	/// ArgumentNullException, checked in that order.
	/// </summary>
	internal static byte[] EncryptBytes(byte[] source, byte[] Key, byte[] IV)
	{
		RijndaelManaged rijndaelManaged = null;
		MemoryStream memoryStream = null;
		CryptoStream cryptoStream = null;
		if (source != null && source.Length > 0)
		{
			if (Key != null && Key.Length > 0)
			{
				if (IV != null && IV.Length > 0)
				{
					try
					{
						rijndaelManaged = new RijndaelManaged();
						rijndaelManaged.Key = Key;
						rijndaelManaged.IV = IV;
						ICryptoTransform transform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
						memoryStream = new MemoryStream();
						cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
						cryptoStream.Write(source, 0, source.Length);
					}
					finally
					{
						if (cryptoStream != null)
						{
							// Closing the CryptoStream writes the final padded block into
							// memoryStream, so it must come before ToArray, which still works on a
							// closed MemoryStream.
							cryptoStream.Close();
						}
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (rijndaelManaged != null)
						{
							rijndaelManaged.Clear();
						}
					}
					return memoryStream.ToArray();
				}
				throw new ArgumentNullException("IV");
			}
			throw new ArgumentNullException("Key");
		}
		throw new ArgumentNullException("source");
	}//EncryptBytes

	/// <summary>
	/// Runs the decryptor with the same argument checks as EncryptBytes, in the order destination,
	/// Key, IV.
	/// </summary>
	internal static byte[] DecryptBytes(byte[] destination, byte[] Key, byte[] IV)
	{
		RijndaelManaged rijndaelManaged = null;
		MemoryStream memoryStream = null;
		CryptoStream cryptoStream = null;
		if (destination != null && destination.Length > 0)
		{
			if (Key != null && Key.Length > 0)
			{
				if (IV != null && IV.Length > 0)
				{
					try
					{
						rijndaelManaged = new RijndaelManaged();
						rijndaelManaged.Key = Key;
						rijndaelManaged.IV = IV;
						ICryptoTransform transform = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);
						memoryStream = new MemoryStream();
						cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
						cryptoStream.Write(destination, 0, destination.Length);
						return memoryStream.ToArray();
					}
					finally
					{
						if (cryptoStream != null)
						{
							cryptoStream.Close();
						}
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (rijndaelManaged != null)
						{
							rijndaelManaged.Clear();
						}
					}
				}
				throw new ArgumentNullException("IV");
			}
			throw new ArgumentNullException("Key");
		}
		throw new ArgumentNullException("destination");
	}//DecryptBytes

	/// <summary>
	/// Encrypts the file at pInputFilename into pOutputFilename and writes the new key to
	/// pKeyFilename; returns 0 on success.
	/// </summary>
	internal unsafe static int MTD_FileWriteFunc(sbyte* pInputFilename, sbyte* pOutputFilename, sbyte* pKeyFilename)
	{
		try
		{
			FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
			int fileLength = (int)fileStream.Length;
			int remainder = fileLength % 16;
			int paddedLength;
			if (remainder != 0)
			{
				// Rounds the buffer up to a multiple of 16, e.g. a 100-byte file gives remainder 4
				// and 112 bytes, the last 12 left as zeros.
				paddedLength = fileLength - remainder + 16;
			}
			else
			{
				paddedLength = fileLength;
			}
			fileLength = paddedLength;
			byte[] plainBytes = new byte[paddedLength];
			fileStream.Read(plainBytes, 0, paddedLength);
			fileStream.Close();
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.KeySize = 128;
			// A new random key on every call, so each output file decrypts only with the key file
			// written alongside it.
			rijndaelManaged.GenerateKey();
			// This IV array must stay identical to the ones in both read functions, or decryption
			// fails.
			byte[] iv = new byte[16]
			{
				0,
				1,
				2,
				3,
				4,
				5,
				6,
				7,
				8,
				9,
				10,
				11,
				12,
				13,
				14,
				15
			};
			rijndaelManaged.IV = iv;
			// PKCS7 padding adds another block on top of the rounded length, e.g. 112 bytes
			// encrypt to 128.
			byte[] encryptedBytes = EncryptBytes(plainBytes, rijndaelManaged.Key, rijndaelManaged.IV);
			fileStream = new FileStream(new string(pOutputFilename), FileMode.Create, FileAccess.Write);
			fileStream.Write(encryptedBytes, 0, encryptedBytes.Length);
			fileStream.Close();
			// The key file holds only the raw key bytes, 16 for this key size.
			byte[] key = rijndaelManaged.Key;
			fileStream = new FileStream(new string(pKeyFilename), FileMode.Create, FileAccess.Write);
			fileStream.Write(key, 0, key.Length);
			fileStream.Close();
			return 0;
		}
		catch (Exception e)
		{
			// Returns -1 when Exception.Data is non-null, otherwise -2.
			if (e.Data != null)
			{
				return -1;
			}
			return -2;
		}
	}//MTD_FileWriteFunc

	/// <summary>
	/// With a null buffer this is a size query. Otherwise it decrypts the file into the buffer and
	/// returns either the decrypted length or the negated length of a BMP re-encoding, depending on
	/// the first two decrypted bytes.
	/// </summary>
	internal unsafe static int MTD_FileReadFunc(byte* pOutputGraphStream, sbyte* pInputFilename, sbyte* pKeyFilename)
	{
		try
		{
			int i;
			int result;
			if (pOutputGraphStream == null)
			{
				FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
				// Size query: returns the stored file's length without decrypting anything.
				result = (int)fileStream.Length;
			}
			else
			{
				FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
				int fileLength = (int)fileStream.Length;
				int remainder = fileLength % 16;
				int paddedLength;
				if (remainder != 0)
				{
					paddedLength = fileLength - remainder + 16;
				}
				else
				{
					paddedLength = fileLength;
				}
				fileLength = paddedLength;
				// Same round-up to 16 bytes as MTD_FileWriteFunc, e.g. a 128-byte file stays 128.
				byte[] encryptedBytes = new byte[paddedLength];
				fileStream.Read(encryptedBytes, 0, encryptedBytes.Length);
				fileStream.Close();
				RijndaelManaged rijndaelManaged = new RijndaelManaged();
				rijndaelManaged.KeySize = 128;
				byte[] iv = new byte[16]
				{
					0,
					1,
					2,
					3,
					4,
					5,
					6,
					7,
					8,
					9,
					10,
					11,
					12,
					13,
					14,
					15
				};
				rijndaelManaged.IV = iv;
				fileStream = new FileStream(new string(pKeyFilename), FileMode.Open, FileAccess.Read);
				// The key length comes from the key file's size, so a key file from
				// MTD_FileWriteFunc gives a 16-byte key.
				byte[] key = new byte[(int)fileStream.Length];
				fileStream.Read(key, 0, key.Length);
				fileStream.Close();
				rijndaelManaged.Key = key;
				byte[] decryptedBytes = DecryptBytes(encryptedBytes, rijndaelManaged.Key, rijndaelManaged.IV);
				if (decryptedBytes[0] != 66 && decryptedBytes[1] != 77)
				{
					i = 0;
					while (i < decryptedBytes.Length)
					{
						// No bounds check: pOutputGraphStream must hold at least
						// decryptedBytes.Length bytes.
						pOutputGraphStream[i] = decryptedBytes[i];
						i++;
					}
					MemoryStream decryptedStream = new MemoryStream(decryptedBytes);
					Bitmap bitmap = new Bitmap(decryptedStream);
					MemoryStream memoryStream = new MemoryStream();
					bitmap.Save(memoryStream, ImageFormat.Bmp);
					byte[] bmpBytes = memoryStream.ToArray();
					if (decryptedStream != null)
					{
						decryptedStream.Close();
					}
					if (memoryStream != null)
					{
						memoryStream.Close();
					}
					// The negative sign marks this branch; its magnitude is the BMP size, not the
					// number of bytes copied into the buffer.
					result = -bmpBytes.Length;
				}
				else
				{
					int j = 0;
					while (j < decryptedBytes.Length)
					{
						// Both branches copy every decrypted byte into the buffer; only the return
						// value differs.
						pOutputGraphStream[j] = decryptedBytes[j];
						j++;
					}
					result = decryptedBytes.Length;
				}
			}
			return result;
		}
		catch (Exception e)
		{
			// Same -1 or -2 status as in MTD_FileWriteFunc.
			int result;
			if (e.Data != null)
			{
				result = -1;
			}
			else
			{
				result = -2;
			}
			return result;
		}
	}//MTD_FileReadFunc

	/// <summary>
	/// Reads the whole file without rounding up, decrypts it, decodes it with Bitmap and re-encodes
	/// it as BMP. A null buffer runs all of this and returns only the BMP size, so a caller can
	/// size its buffer before a second call.
	/// </summary>
	internal unsafe static int MTD_FileReadBMPFunc(byte* pOutputGraphStream, sbyte* pInputFilename, sbyte* pKeyFilename)
	{
		try
		{
			FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
			byte[] encryptedBytes = new byte[(int)fileStream.Length];
			fileStream.Read(encryptedBytes, 0, encryptedBytes.Length);
			fileStream.Close();
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.KeySize = 128;
			byte[] iv = new byte[16]
			{
				0,
				1,
				2,
				3,
				4,
				5,
				6,
				7,
				8,
				9,
				10,
				11,
				12,
				13,
				14,
				15
			};
			rijndaelManaged.IV = iv;
			fileStream = new FileStream(new string(pKeyFilename), FileMode.Open, FileAccess.Read);
			byte[] key = new byte[(int)fileStream.Length];
			fileStream.Read(key, 0, key.Length);
			fileStream.Close();
			rijndaelManaged.Key = key;
			MemoryStream decryptedStream = new MemoryStream(DecryptBytes(encryptedBytes, rijndaelManaged.Key, rijndaelManaged.IV));
			Bitmap bitmap = new Bitmap(decryptedStream);
			MemoryStream memoryStream = new MemoryStream();
			bitmap.Save(memoryStream, ImageFormat.Bmp);
			byte[] bmpBytes = memoryStream.ToArray();
			if (pOutputGraphStream == null)
			{
				return bmpBytes.Length;
			}
			int i = 0;
			while (i < bmpBytes.Length)
			{
				// No bounds check: the buffer must hold bmpBytes.Length bytes, the size returned
				// by a null-buffer call on the same files.
				pOutputGraphStream[i] = bmpBytes[i];
				i++;
			}
			if (decryptedStream != null)
			{
				decryptedStream.Close();
			}
			if (memoryStream != null)
			{
				memoryStream.Close();
			}
			return bmpBytes.Length;
		}
		catch (Exception e)
		{
			// Same -1 or -2 status as the other file functions.
			if (e.Data != null)
			{
				return -1;
			}
			return -2;
		}
	}//MTD_FileReadBMPFunc

}//CopyrightEncryption
