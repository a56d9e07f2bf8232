/*
 * Loads three JSON tables from TextAssets in Start and looks entries up by Id with linear scans,
 * returning the first match. Awake publishes the component in the static Instance, so any lookup
 * must come after Start has parsed the tables.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ReadJson : MonoBehaviour
{
    public TextAsset testassets;

    public TextAsset taskJsonAssets;
    public TextAsset industyJsonAssets;

    public GuideJsons GuideJson { get; private set; }

    public TaskJsons taskJsons { get; private set; }
    public IndustyJsons industyJsons { get; private set; }

    Image imag;

    /// <summary>
    /// Each Awake overwrites it, so with several copies the last one to wake wins.
    /// </summary>
    public static ReadJson Instance;

    private void Awake()
    {
        Instance = this;
    }


    // Start is called before the first frame update
    void Start()
    {
        GuideJson = JsonUtility.FromJson<GuideJsons>(testassets.text);
        taskJsons = JsonUtility.FromJson<TaskJsons>(taskJsonAssets.text);
        industyJsons = JsonUtility.FromJson<IndustyJsons>(industyJsonAssets.text);
    }

    //读取任务
    public TaskJson ReadTask(int id)
    {
        int index = id;

        foreach (var item in taskJsons.info)
        {
            if (item.Id == index)
            {
                return item;
            }
        }
        // A miss logs an error and returns null, which callers must handle.
        Debug.LogError("ERROR:没有读取到相应文件" + id);
        return null;
    }

    //读取行业库
    public IndustyJson ReadIndusty(int id)
    {
        int index = id;
        Debug.Log("读取：" + id);

        foreach (var item in industyJsons.info)
        {
            if (item.Id == index)
            {
                return item;
            }
        }
        Debug.LogError("ERROR:没有读取到相应文件" + id);
        return null;
    }

    /// <summary>
    /// 读取当前格子配置
    /// </summary>
    /// <param name="id">格子内的id</param>
    public GuideJson ReadGuard(int id)
    {
        int index = id;

        foreach (var item in GuideJson.info)
        {
            if (item.Id == index)
            {
                return item;
            }
        }
        Debug.LogError("ERROR:没有读取到相应文件" + id);
        // Unlike the other lookups, a miss falls back to the entry at list position id, which
        // throws if id is outside the list.
        return GuideJson.info[id];
    }
}
