using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Marks a field that AutoInjectUI.Inject fills in from the prefab.
    /// Shapes: (path), (path with '?', start, count) for arrays, (true) = the component on the
    /// object itself, () = the field's name as the path, (paths) = several paths.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class AutoUIInjectAttribute : Attribute
    {
        /// <summary>
        /// Child node paths; null means the field name is used.
        /// </summary>
        public string[] Paths { get; private set; }

        /// <summary>
        /// Takes the node itself.
        /// </summary>
        public bool IsSelf { get; private set; }

        public AutoUIInjectAttribute()
        {
        }

        public AutoUIInjectAttribute(string path)
        {
            this.Paths = new string[] { path };
        }

        /// <summary>
        /// '?' in the path is replaced by start..start+count-1, e.g. ("Icon?", 1, 4) gives Icon1..Icon4.
        /// </summary>
        public AutoUIInjectAttribute(string path, int start, int count)
        {
            this.Paths = new string[count];
            for (int i = 0; i < count; i++)
            {
                this.Paths[i] = path.Replace("?", (start + i).ToString());
            }
        }

        public AutoUIInjectAttribute(bool self)
        {
            this.IsSelf = self;
        }

        public AutoUIInjectAttribute(params string[] paths)
        {
            this.Paths = paths;
        }

        /// <summary>
        /// The paths to look up for a field of this name.
        /// </summary>
        public string[] GetPaths(string fieldName)
        {
            return this.Paths ?? new string[] { fieldName };
        }
    }
}
