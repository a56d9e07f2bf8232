namespace ValnoRio
{
    /// <summary>
    /// 格子里家丁的数据 id即家丁等级
    /// </summary>
    public class GuideData
    {
        public int id;
    }

    public enum PanelSystem
    {
        guideSystem,
    }

    /// <summary>
    /// 列表动画 一行移动结束后调用Handle移动下一行
    /// </summary>
    public interface MoveTest
    {
        void Handle();
    }

    public interface HandleBtnItemData
    {
        void HandleData(int ID);
    }
}
