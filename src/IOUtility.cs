/*
 * File helpers. CreateFile makes the parent folder through CreateFolder, deletes any existing
 * file, then writes the text into a new one. The other methods check for or delete a file.
 */
using System.IO;
using UnityEngine;

public static class IOUtility
{
    /// <summary>
    /// 生成特定文件夹
    /// </summary>
    public static void CreateFolder(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// 生成文件
    /// </summary>
    public static void CreateFile(string filePath,string content)
    {
        Debug.Log(filePath);
        StreamWriter sw;
        // The folder is everything before the last "//" in filePath, so "a/b//c.txt" gives "a/b".
        // With no "//", LastIndexOf returns -1 and Substring throws.
        string path = filePath.Substring(0, filePath.LastIndexOf("//"));
        CreateFolder(path);
        FileInfo file = new FileInfo(filePath);
        if (!file.Exists)
        {
            sw = file.CreateText();
        }
        else
        {
            file.Delete();
            sw = file.CreateText();
        }
        sw.Write(content);
        sw.Close();
        sw.Dispose();
    }

    public static bool isFileExists(string path)
    {
        FileInfo file = new FileInfo(path);
        return file.Exists;
    }

    public static void DeleteFile(string fileName)
    {
        if (File.Exists(fileName))
        {
            File.Delete(fileName);
        }
    }
}
