namespace Framework.Interfaces
{
    /// <summary>
    /// A named message with an optional body and type, as the facade hands it to commands and views.
    /// </summary>
    public interface INotification
    {
        string Name { get; }

        object Body { get; set; }

        string Type { get; set; }
    }
}
