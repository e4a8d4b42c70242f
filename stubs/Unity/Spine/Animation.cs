// Stand-in for Spine's Animation (the Spine runtime is not here): an animation known by name only.
namespace Spine
{
    public class Animation
    {
        public Animation(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
