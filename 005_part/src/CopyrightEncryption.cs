using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;

internal class CopyrightEncryption
{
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

	internal unsafe static int MTD_FileWriteFunc(sbyte* pInputFilename, sbyte* pOutputFilename, sbyte* pKeyFilename)
	{
		try
		{
			FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
			int num = (int)fileStream.Length;
			int num2 = num % 16;
			int num3;
			if (num2 != 0)
			{
				num3 = num - num2 + 16;
			}
			else
			{
				num3 = num;
			}
			num = num3;
			byte[] array = new byte[num3];
			fileStream.Read(array, 0, num3);
			fileStream.Close();
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.KeySize = 128;
			rijndaelManaged.GenerateKey();
			byte[] array2 = new byte[16]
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
			rijndaelManaged.IV = array2;
			byte[] array3 = EncryptBytes(array, rijndaelManaged.Key, rijndaelManaged.IV);
			fileStream = new FileStream(new string(pOutputFilename), FileMode.Create, FileAccess.Write);
			fileStream.Write(array3, 0, array3.Length);
			fileStream.Close();
			byte[] key = rijndaelManaged.Key;
			fileStream = new FileStream(new string(pKeyFilename), FileMode.Create, FileAccess.Write);
			fileStream.Write(key, 0, key.Length);
			fileStream.Close();
			return 0;
		}
		catch (Exception e)
		{
			if (e.Data != null)
			{
				return -1;
			}
			return -2;
		}
	}//MTD_FileWriteFunc

	internal unsafe static int MTD_FileReadFunc(byte* pOutputGraphStream, sbyte* pInputFilename, sbyte* pKeyFilename)
	{
		try
		{
			int num;
			int result;
			if (pOutputGraphStream == null)
			{
				FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
				result = (int)fileStream.Length;
			}
			else
			{
				FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
				int num2 = (int)fileStream.Length;
				int num3 = num2 % 16;
				int num4;
				if (num3 != 0)
				{
					num4 = num2 - num3 + 16;
				}
				else
				{
					num4 = num2;
				}
				num2 = num4;
				byte[] array = new byte[num4];
				fileStream.Read(array, 0, array.Length);
				fileStream.Close();
				RijndaelManaged rijndaelManaged = new RijndaelManaged();
				rijndaelManaged.KeySize = 128;
				byte[] array2 = new byte[16]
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
				rijndaelManaged.IV = array2;
				fileStream = new FileStream(new string(pKeyFilename), FileMode.Open, FileAccess.Read);
				byte[] array3 = new byte[(int)fileStream.Length];
				fileStream.Read(array3, 0, array3.Length);
				fileStream.Close();
				rijndaelManaged.Key = array3;
				byte[] array4 = DecryptBytes(array, rijndaelManaged.Key, rijndaelManaged.IV);
				if (array4[0] != 66 && array4[1] != 77)
				{
					num = 0;
					while (num < array4.Length)
					{
						pOutputGraphStream[num] = array4[num];
						num++;
					}
					MemoryStream value = new MemoryStream(array4);
					Bitmap bitmap = new Bitmap(value);
					MemoryStream memoryStream = new MemoryStream();
					bitmap.Save(memoryStream, ImageFormat.Bmp);
					byte[] array5 = memoryStream.ToArray();
					if (value != null)
					{
						value.Close();
					}
					if (memoryStream != null)
					{
						memoryStream.Close();
					}
					result = -array5.Length;
				}
				else
				{
					int num5 = 0;
					while (num5 < array4.Length)
					{
						pOutputGraphStream[num5] = array4[num5];
						num5++;
					}
					result = array4.Length;
				}
			}
			return result;
		}
		catch (Exception e)
		{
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

	internal unsafe static int MTD_FileReadBMPFunc(byte* pOutputGraphStream, sbyte* pInputFilename, sbyte* pKeyFilename)
	{
		try
		{
			FileStream fileStream = new FileStream(new string(pInputFilename), FileMode.Open, FileAccess.Read);
			byte[] array = new byte[(int)fileStream.Length];
			fileStream.Read(array, 0, array.Length);
			fileStream.Close();
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.KeySize = 128;
			byte[] array2 = new byte[16]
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
			rijndaelManaged.IV = array2;
			fileStream = new FileStream(new string(pKeyFilename), FileMode.Open, FileAccess.Read);
			byte[] array3 = new byte[(int)fileStream.Length];
			fileStream.Read(array3, 0, array3.Length);
			fileStream.Close();
			rijndaelManaged.Key = array3;
			MemoryStream value = new MemoryStream(DecryptBytes(array, rijndaelManaged.Key, rijndaelManaged.IV));
			Bitmap bitmap = new Bitmap(value);
			MemoryStream memoryStream = new MemoryStream();
			bitmap.Save(memoryStream, ImageFormat.Bmp);
			byte[] array4 = memoryStream.ToArray();
			if (pOutputGraphStream == null)
			{
				return array4.Length;
			}
			int num = 0;
			while (num < array4.Length)
			{
				pOutputGraphStream[num] = array4[num];
				num++;
			}
			if (value != null)
			{
				value.Close();
			}
			if (memoryStream != null)
			{
				memoryStream.Close();
			}
			return array4.Length;
		}
		catch (Exception e)
		{
			if (e.Data != null)
			{
				return -1;
			}
			return -2;
		}
	}//MTD_FileReadBMPFunc

}//CopyrightEncryption
