/// <summary>
/// Serializable so it can be read from JSON or inspector data.
/// </summary>
[System.Serializable]
public class Idioms
{
    public uint id;           // 唯一ID
    public string word;     // 汉字

    public string source;   // 成语出处
    public string expl;     // 成语释义
}
