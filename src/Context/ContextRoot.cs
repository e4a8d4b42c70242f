using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// Scene root that creates a context; setting Context also sets strange's context,
    /// so views waking under the root find their context through it.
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
