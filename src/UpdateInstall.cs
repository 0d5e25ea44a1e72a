/*
 * Extracts the zip package at filePath into a folder derived from the static InstallDiretory, then
 * deletes the package. Install does nothing for an empty path. UnzipFile streams each entry, skips
 * any entry that would land outside the base folder, creates folders and copies file bytes in
 * 2048-byte chunks. An extraction error is logged and rethrown, so File.Delete is not reached and
 * the package stays on disk.
 */
using System;
using System.IO;
using UnityEngine;
using Ionic.Zlib;
using ICSharpCode.SharpZipLib.Zip;

public class UpdateInstall
{
    /// <summary>解压目录</summary>
    public static string InstallDiretory = string.Empty;

    /// <summary> 包的路径 </summary>
    private string filePath = string.Empty;

    public UpdateInstall(string _filePath)
    {
        filePath = _filePath;
    }

    /// <summary>更新安装 解压文件 删除压缩包</summary>
    public void Install()
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }

        //解压文件
        this.UnzipFile();

        File.Delete(filePath);
    }

    private void UnzipFile()
    {
        using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(filePath)))
        {
        	try
        	{
        		ZipEntry theEntry;
                while ((theEntry = zipStream.GetNextEntry()) != null)
                {
                    // The base is the directory part of InstallDiretory, so a value without a
                    // trailing slash loses its last segment: a/b/ gives a/b, but a/b gives a.
                    string diretoryName = System.IO.Path.GetDirectoryName(InstallDiretory);
                    if (theEntry.Name != String.Empty)
                    {
                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);
                        // A colon in the entry's directory part becomes $, so the joined path
                        // carries no colon from the entry.
                        directoryName = directoryName.Replace(":", "$");
                        string baseDiretory = diretoryName;
                        diretoryName = diretoryName + "/" + directoryName;
                        // A name ending in a slash has no file name, so it passes only the
                        // directory test and only creates that directory.
                        if (!IsInsideDirectory(baseDiretory, diretoryName + "/") ||
                            (fileName != String.Empty && !IsInsideDirectory(baseDiretory, diretoryName + "/" + fileName)))
                        {
                            Debug.Log("解压跳过无效路径: " + theEntry.Name);
                            continue;
                        }
                        Directory.CreateDirectory(diretoryName);
                        if (fileName != String.Empty)
                        {
                            using (FileStream streamWriter = File.Create(diretoryName + "/" + fileName))
                            {
                                int size = 2048; //每次写入大小
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    // Read returns 0 at the end of the current entry, which ends
                                    // this file's copy.
                                    size = zipStream.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
        	}
        	catch (Exception e)
        	{
        	    Debug.Log("解压出错!! ex:" + e.ToString());
        	    throw;
        	}
        }
    }

    private static bool IsInsideDirectory(string baseDir, string path)
    {
        // Both paths are made absolute against the working directory, which an empty base also
        // means. The root gets one trailing separator, so a sibling such as a/bc does not count as
        // inside a/b. The prefix test is ordinal and case-sensitive.
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }
}
