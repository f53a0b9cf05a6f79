/*
 * Reads and writes small whole-file text configs: a missing file reads as null, and a write
 * deletes any existing file first, then writes the content followed by a newline, which the Trim
 * on read drops again.
 */
using UnityEngine;
using System.IO;
using System;

// 配置表工具类
public class ConfigUtil
{
    public static string ReadConfig(string configPath)
    {

        //判断文件存不存在  
        if (!File.Exists(configPath))
        {
            //如果读的时候没有这个文件，说明你没有创建它  
            Debug.LogError("Config is not find!");
            return null;
        }
        StreamReader sr = File.OpenText(configPath);
        string line = sr.ReadToEnd().Trim();
        sr.Close();
        return line;
    }

    public static void WriteConfig(string configPath, string content)
    {
        
        Debug.Log(content);
        // The content is logged before this check, so even skipped writes appear in the log.
        if (string.IsNullOrEmpty(configPath) || string.IsNullOrEmpty(content))
        {
            return;
        }

        if (File.Exists(configPath))
        {
            File.Delete(configPath);
        }
        var file = File.CreateText(configPath);
        file.WriteLine(content);
        file.Close();
    }
}
