/*
 * Steps through a four-page tutorial shown over the idiom game. Points under Bottom_Content mark
 * the current page: index selects one, and Next and Last move it by one within the list. Each move
 * swaps which point is highlighted and calls RefershTip to set the tip text and toggle tutorial
 * objects for that page. Closing removes the panel and shows idiomGamePanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class GuidePanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/Guide/GuidePanel";
    private TextMeshProUGUI Tip_TMP;
    /// <summary>
    /// One entry per child of Bottom_Content, in child order; index always stays between 0 and
    /// points.Count - 1.
    /// </summary>
    private List<PointUI> points = new List<PointUI>();
    int index = 0;
    private GuideIdiomUI wang;
    private GuideIdiomUI kong;
    private GuideIdiomUI ru;
    private GuideIdiomUI yi;
    private GuideIdiomUI shi;
    private GuideIdiomUI Fingure;
    public GuidePanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        InitPointGroup();//初始化下面四个点
        InitEllipseGroup();
        Button CloseButton = UITool.GetOrAddComponentInChildren<Button>("Close_button");
        Button Last_Button = UITool.GetOrAddComponentInChildren<Button>("Last_button");
        Button Next_Button = UITool.GetOrAddComponentInChildren<Button>("Next_button");
        Tip_TMP = UITool.GetOrAddComponentInChildren<TextMeshProUGUI>("Tip_TMP");
        CloseButton.onClick.AddListener(() => {
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
            Single<PanelMgr>.GetInstance().ShowPanel(new idiomGamePanel());
        });
        Last_Button.onClick.AddListener(() => { LastGuide(); });
        Next_Button.onClick.AddListener(() => { NextGuide(); });
        wang = UITool.GetOrAddComponentInChildren<GuideIdiomUI>("wang");
        kong = UITool.GetOrAddComponentInChildren<GuideIdiomUI>("kong");
        ru = UITool.GetOrAddComponentInChildren<GuideIdiomUI>("ru");
        yi = UITool.GetOrAddComponentInChildren<GuideIdiomUI>("yi");
        shi = UITool.GetOrAddComponentInChildren<GuideIdiomUI>("shi");
        Fingure = UITool.GetOrAddComponentInChildren<GuideIdiomUI>("Fingure");
    }
    private void InitPointGroup()
    {
        RectTransform Bottom_Content = UITool.GetOrAddComponentInChildren<RectTransform>("Bottom_Content");
        for (int i = 0; i < Bottom_Content.childCount; i++)
        {
            points.Add(Bottom_Content.GetChild(i).GetComponent<PointUI>());//将下面四个点添加到points的数组中去
        }
        // Needs Bottom_Content to have at least one child, otherwise indexing points[0] throws.
        points[0].ChangeHighLightSprite();//设置初始化状态

    }
    private void InitEllipseGroup()
    {
    }
    private void NextGuide() {
        // With four points the bound is 3, so a click on the last page does nothing. Example:
        // index 1 becomes 2, point 1 returns to its base sprite, point 2 lights up and the third
        // tip is shown.
        if (index < points.Count-1)
        {
            index++;
            points[index -1].ChangeToBaseSprite();//前一个点灭
            points[index].ChangeHighLightSprite();
            RefershTip(index);
        }
    }
    private void LastGuide()
    {
        // Mirrors NextGuide: at index 0 the click is ignored; otherwise the marker to the right is
        // turned off.
        if (index > 0)
        {
            index--;
            points[index + 1].ChangeToBaseSprite();
            points[index].ChangeHighLightSprite();
            RefershTip(index);
        }
    }
    /// <summary>
    /// Only indices 0 to 3 have a page. The tip shown on entering is whatever the prefab holds,
    /// since this runs only after a Next or Last click.
    /// </summary>
    private void RefershTip(int _index) {
        switch (_index)
        {
            case 0:
                Tip_TMP.text = "点击将字填入空白，点击填上的字可以将他取下来哦～";
               GuideOne();
                break;
            case 1: Tip_TMP.text = "点击其他空白格子可以切换选择的空白格子";
                GuideTwo();
                break;
            case 2: Tip_TMP.text = "填满正确的字可以完成成语！";
                GuideThree();
                break;
            case 3: Tip_TMP.text = "完成所有成语即可过关！";
                GuideFour();
                break;
            default:
                break;
        }
    
    }

    private void GuideOne()
    {
        // shi is shown on the first page and hidden on the second; pages three and four leave it
        // as it was.
        shi.gameObject.SetActive(true);
    }
    private void GuideTwo() {
        shi.gameObject.SetActive(false);
    }
    private void GuideThree() { 
    }
    private void GuideFour()
    {
       
    }
    public override void OnExit()
    {
        base.OnExit();
        Single<PanelMgr>.GetInstance().ShowPanel<idiomGamePanel>();
    }
}
