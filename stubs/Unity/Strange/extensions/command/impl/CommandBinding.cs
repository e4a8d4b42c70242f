// Stand-in for strange-ioc's CommandBinding (the IoC library is not here): the commands one signal runs.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;

namespace strange.extensions.command.impl
{
    public class CommandBinding : ICommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();

        internal bool isOneOff;

        public ICommandBinding To<T>()
        {
            this.commands.Add(typeof(T));
            return this;
        }

        /// Unbinds after running once.
        public ICommandBinding Once()
        {
            this.isOneOff = true;
            return this;
        }
    }
}
