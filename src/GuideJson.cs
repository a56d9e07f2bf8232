/*
 * Serializable containers for three config tables. Each is a wrapper whose info list holds one
 * entry per row, so a JSON object with an info array maps onto it. The field names are the JSON
 * keys.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 家丁配置表
/// </summary>
[Serializable]
public class GuideJsons
{
    public List<GuideJson> info;
}

[Serializable]
public class GuideJson
{
    public int Id;
    public string Name;
    public string Path;
    public double production;
    public double Price;
}

/// <summary>
/// 任务配置表
/// </summary>
[Serializable]
public class TaskJsons
{
    public List<TaskJson> info;
}

[Serializable]
public class TaskJson
{
    public int Id;
}

/// <summary>
/// 产业配置表
/// </summary>
[Serializable]
public class IndustyJsons
{
    public List<IndustyJson> info;
}

[Serializable]
public class IndustyJson
{
    public int Id;
    public string name;
    public double production;
    public int officer_id;
}
