/*
 * Adapts an EventHandler to ScriptAction, so performing the action invokes the handler with null
 * for both sender and event arguments.
 */
using System;

namespace Weldetec.Script
{
    public class EventHandlerScriptAction : ScriptAction
    {
        private EventHandler action;

        public EventHandlerScriptAction(EventHandler handler)
        {
            action = new EventHandler(handler);
        }

        // ScriptAction method
        public override void PerformAction()
        {
            action(null, null);
        }
    }
}
