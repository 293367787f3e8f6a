/// <summary>  
/// 消息内容对应的实体类  
/// </summary>  
public class NotifyData
{
    /// <summary>  
    /// 消息名称  
    /// </summary>  
    public string NotifyName;
    /// <summary>  
    /// 消息参数  
    /// </summary>  
    public object NotifyParam;

    /// <summary>
    /// Stores the message name and one untyped parameter as given.
    /// </summary>
    public NotifyData(string notifyName, object notifyparam)
    {
        this.NotifyName = notifyName;
        this.NotifyParam = notifyparam;
    }

}
