/// <summary>
/// 任务接口 TaskQueue轮询work 返回true后调用workComplate
/// </summary>
public interface ITask
{
    bool work();
    void workComplate();
}
