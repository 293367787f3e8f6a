/// <summary>
/// Notification name constants; the facade maps START_UP to CmdStartUp and DISPATCH_MESSAGE to
/// CmdSocketDispatch.
/// </summary>
public class NotifyName
{
    public const string START_UP = "StartUp";
    public const string DISPATCH_MESSAGE = "DispatchMessage";
    public const string UPDATE_MESSAGE = "UpdateMessage";
    public const string UPDATE_EXTRACT = "UpdateExtract";
    public const string UPDATE_DOWNLOAD = "UpdateDownload";
    public const string UPDATE_PROGRESS = "UpdateProgress";
}
