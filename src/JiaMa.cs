/*
 * Reads a file with a 30-byte header, takes an output length and a name length from header bytes,
 * passes slices of the file through SharpZipLib's ZipInputStream, and writes the result to a fixed
 * file on disk. AnalyData drives the whole run and calls UnzipFile twice: first to fill a 256-byte
 * sign buffer, then to fill the output buffer. UnzipFile reads at most the smallest of the
 * requested length, the destination capacity and the source length, clamped at zero. Files shorter
 * than 30 bytes, or whose name field runs past the first 256 bytes, end without output.
 */
using UnityEngine;
using System.IO;
using System;
using Ionic.Zlib;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

public class JiaMa
{
    public static void AnalyData(string path)
    {
        Debug.Log("path:" + path);
        FileStream mfilestream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
        long pFilesLen = mfilestream.Length;
        if (pFilesLen < 30)
        {
            mfilestream.Close();
            return;
        }

        Byte[] lzFileHeader = new Byte[30];
        lzFileHeader.Initialize();
        mfilestream.Read(lzFileHeader, 0, 30);
        UInt64 dwDstLen = 0;
        // Bytes 15 to 18 act as base-127 digits, least significant first; for example bytes 1, 2,
        // 0, 0 give 1 + 2*127 = 255.
        dwDstLen = (UInt64)(lzFileHeader[18] * 127 * 127 * 127 + lzFileHeader[17] * 127 * 127 + lzFileHeader[16] * 127 + lzFileHeader[15]);
        if (dwDstLen < 0) //判断压缩包的大小是否合理
        {
            mfilestream.Close();
            return;
        }

        //开始取文件名(加密的插件数据长度被限制在了256内)
        int dwNameLen = lzFileHeader[23] * 127 * 127 * 127 + lzFileHeader[22] * 127 * 127 + lzFileHeader[21] * 127 + lzFileHeader[20];
        // The name must end within the first 256 bytes, or within the file itself if it is shorter
        // than that.
        int pHeadLen = (int)Mathf.Min(pFilesLen, 256);
        if (30 + dwNameLen > pHeadLen)
        {
            mfilestream.Close();
            return;
        }

        byte[] pBuf = new byte[mfilestream.Length];
        int pReadLen = mfilestream.Read(pBuf, 30 + dwNameLen, pHeadLen - (30 + dwNameLen));

        Byte[] sign = new Byte[256];
        sign.Initialize();
        int sigLen = 256;

        UnzipFile(sign, sigLen, pBuf, pReadLen);
        string strSrc = sign.ToString();

        //-----执行解压

        pReadLen = ((int)mfilestream.Length - pReadLen) - 30;
        if (pReadLen < 0 || pReadLen > pBuf.Length)
        {
            mfilestream.Close();
            return;
        }
        mfilestream.Read(pBuf, pReadLen, pBuf.Length - pReadLen);
        mfilestream.Close();

        Byte[] lzBuf = new Byte[dwDstLen];
        lzBuf.Initialize();
        UnzipFile(lzBuf, (int)dwDstLen, pBuf, pReadLen);

        if (string.IsNullOrEmpty(strSrc))//如果有密文
        {
            int cn = 0;
            // XORs each output byte with sign, wrapping the key index back to 0 after sigLen (256)
            // bytes, so the key repeats every 256 bytes.
            for (int i = 0; i < (int)dwDstLen; i++)
            {
                lzBuf[i] = (Byte)(lzBuf[i] ^ sign[cn]);
                cn++;
                if (cn >= sigLen)
                    cn = 0;
            }
        }

        FileStream fs = File.Create("D:\\UnCompress.TXT");
        fs.Write(lzBuf, 0, (int)dwDstLen);
        fs.Close();
    }

    public static void UnzipFile(Byte[] dstByte, int dstLen, byte[] mbyte, int length)
    {
        using (MemoryStream ms = new MemoryStream(mbyte))
        {
              using (ZipInputStream zip = new ZipInputStream(ms))
               {
                     // For example, length 500, dstLen 300 and a 256-byte dstByte read 256 bytes,
                     // and a negative length reads nothing.
                     int count = Math.Max(0, Math.Min(length, Math.Min(dstLen, dstByte.Length)));
                     zip.Read(dstByte, 0, count);//执行解压
               }

        }
    }
}
