/*
 * Registers CmdStartUp under START_UP during init. StartUp sends that notification once, then
 * removes the command so startup cannot run again.
 */
using Framework.Core;
using UnityEngine;

namespace Framework
{
    public class GameFacade : Framework.Core.Facade
    {
        protected override void InitFramework()
        {
            base.InitFramework();
            RegisterCommand(NotifyName.START_UP, typeof(CmdStartUp));
        }

        public void StartUp()
        {
            GetGameManager();
            SendNotification(NotifyName.START_UP, null);
            RemoveCommand(NotifyName.START_UP);
        }
    }
}
