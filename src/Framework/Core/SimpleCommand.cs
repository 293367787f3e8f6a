/*
 * Base command whose Execute does nothing; subclasses override it.
 */
namespace Framework.Core
{
    public class SimpleCommand : Interfaces.ICommand
    {
        virtual public void Execute(Interfaces.INotification message)
        {
        }
    }
}
