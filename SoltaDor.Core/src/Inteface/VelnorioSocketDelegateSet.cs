/*
 * Declares three delegate signatures for socket events: one takes the socket and event data, one
 * takes an exception and event data, and one takes a command list.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor.Core.Inteface
{
    public class VelnorioSocketDelegateSet
    {
        public VelnorioSocketDelegateSet() { }

        public delegate void EventHandler<TEventArgs>(IVelnorioSocket Socket, TEventArgs e) where TEventArgs : EventArgs;

        public delegate void ExpEventHandler<TEventArgs>(Exception exp, TEventArgs e) where TEventArgs : EventArgs;

        public delegate void ExecuteCmdEventHandler(IVelnorioSocket Socket, List<VelnorioCommand> Cmds);
    }
}
