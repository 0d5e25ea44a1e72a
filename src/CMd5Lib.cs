/*
 * Computes MD5 digests: GetMD5 hashes the bytes of a file on disk, GetMD5Passwd turns the UTF-8
 * bytes of a string into a lowercase hex text, and CheckMD5 hashes a file through GetMD5 and
 * compares the result with an expected digest. Failures come back as null, an empty string or a
 * negative integer code, never as an exception from CheckMD5.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;


class CMd5Lib
{
	//------------------------------------------------------------------------//
	static public byte[] GetMD5(string strFileName)
	{
		if (string.IsNullOrEmpty(strFileName ))
		{
			return null;
		}
		MD5 md5 = MD5.Create ();
		if( null == md5 )
		{
			return null;	
		}
		
		// FileMode.Open needs the file to exist, otherwise the constructor throws; GetMD5 passes
		// that on, while CheckMD5 catches it and returns -10.
		FileStream fs = new FileStream (strFileName, FileMode.Open);
		if( null == fs )
		{
			return null;
		}
		
		byte[] md5Ret = md5.ComputeHash (fs);
		
		if( md5Ret == null )
		{
			fs.Close ();
			return null;
		}
		fs.Close ();
		
		return md5Ret;
	}

	static public string GetMD5Passwd(string strPasswd)
	{
		if (string.IsNullOrEmpty(strPasswd))
		{
			return string.Empty;
		}
		MD5 md5 = MD5.Create ();
		if( null == md5 )
		{
			return string.Empty;
		}
		
		byte[] md5Ret = md5.ComputeHash (Encoding.UTF8.GetBytes(strPasswd));
		if (md5Ret == null)
		{
			return string.Empty;
		}
		
		string retPsd = string.Empty;
		for (int i=0;i<md5Ret.Length;i++)
		{
			// Format "x" drops the leading zero, so byte 0x0A gives "a" and is padded to "0a"; the
			// 16 MD5 bytes always yield 32 characters.
			string codeStr = md5Ret[i].ToString("x");
			if (codeStr.Length < 2)
			{
				codeStr ='0' + codeStr;
			}
			retPsd += codeStr;
		}	
		
		return retPsd;
	}
	
	 //返回 0 成功 其它见定义
	static public int CheckMD5(string strFileName,byte[] szFileMD5)
	{
		try
		{
			if(null == strFileName)
			{
				return -1;
			}
			
			if(null == szFileMD5)
			{
				return -2;
			}
			
			byte[] szFileCheckMD5 = GetMD5(strFileName);
			if(null  == szFileCheckMD5)
			{
				return -3;
			}
			
			if(szFileCheckMD5.Length != szFileMD5.Length)
			{
				return -4;
			}
			
			string str1 = System.Text.Encoding.ASCII.GetString(szFileCheckMD5);
			string str2 = System.Text.Encoding.ASCII.GetString(szFileMD5);
			if(false == str1.Equals(str2))
			{
				return -5;
			}
			
			return 0;
		}
		catch(System.Exception)
		{
			return -10;
		}
	}
}
