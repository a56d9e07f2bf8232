/*
 * Shapes for idiom dictionary entries that IdiomManager maps with LitJson; this top-level Root
 * keeps them in TestData.
 */
using System.Collections.Generic;
public class IdiomJson
{
    public int idiom_id { get; set; }
    public string pron { get; set; }
    public string word { get; set; }
    public string source { get; set; }
    public string expl { get; set; }
}
public class Root
{
    public List<IdiomJson> TestData { get; set; }
}
