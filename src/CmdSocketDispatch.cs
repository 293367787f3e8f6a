/*
 * Routes socket messages. The body pairs a message id with its buffer, and two leading 16-bit
 * values are skipped. Ids 17 and 2151 are handled here, and every other id goes to the Lua
 * ResponseDispatch.dispatch function.
 */
using Framework;
using Framework.Core;
using Framework.Interfaces;
using System.Collections.Generic;
using FendaFen;

public class CmdSocketDispatch : SimpleCommand {
    public override void Execute(INotification message) {
        object body = message.Body;
        if (body == null) {
            return;
        }
        KeyValuePair<int, StreamBuffer> value = (KeyValuePair<int, StreamBuffer>)body;
        // Both reads advance the buffer, so every handler below starts reading after these two
        // values.
        value.Value.ReadUInt16();
        value.Value.ReadUInt16();
        switch (value.Key) {
            case 17:
                LoginCore.Instance.GetdoMainPort(value.Value);
                break;
            case 2151:
                MainGameManager.PlayingGameLogStatisticalManager.RemoveLogTen();
                break;
            default:
                Util.CallMethod("ResponseDispatch", "dispatch", new object[] {
                value.Key,
                value.Value
            });
                break;
        }
    }
}
