using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// 场景里创建上下文的根节点；赋值 Context 时同时设置 strange 的 context，
    /// 根节点下的界面醒来时由此找到自己的上下文。
    /// </summary>
    public abstract class ContextRoot<TRoot, TContext> : ContextView where TRoot : ContextRoot<TRoot, TContext> where TContext : class, IContext
    {
        private TContext _context;

        public TContext Context
        {
            get { return _context; }
            set
            {
                _context = value;
                base.context = value;
            }
        }
    }
}
