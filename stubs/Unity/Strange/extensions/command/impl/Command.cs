// Stand-in for strange-ioc's Command (the IoC library is not here): one run per dispatch of its signal.
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
    public class Command : ICommand
    {
        /// 命令所在上下文的注入绑定
        public IInjectionBinder injectionBinder { get; set; }

        public bool retain { get; private set; }

        public bool cancelled { get; private set; }

        public virtual void Execute()
        {
        }

        public virtual void Retain()
        {
            this.retain = true;
        }

        public virtual void Release()
        {
            this.retain = false;
        }

        public virtual void Fail()
        {
            this.cancelled = true;
            this.Release();
        }
    }
}
