/*
 * Holds a UI resource path and takes its name from the text after the last slash.
 */
using System;
using UnityEngine;

public class UIType //  自定义类
{
    public string Name { get; private set; }

    public string Path { get; private set; }

    public UIType(string path)  //  构造函数
    {
        Path = path;
        Name = path.Substring(path.LastIndexOf('/') + 1);
    }
}
