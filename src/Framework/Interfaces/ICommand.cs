namespace Framework.Interfaces
{
    /// <summary>
    /// A command the facade makes for each notification sent under the name it is registered with.
    /// </summary>
    public interface ICommand
    {
        void Execute(INotification notification);
    }
}
