// STAND-IN for the engine's bloom post-process, which is made of compiled shaders that can't be
// built here (see README). It keeps what the screens set and the scene is drawn unchanged.
namespace _Core
{
    public class BloomManager
    {
        /// <summary>Whether the screen on top wants bloom.</summary>
        public bool Active;

        /// <summary>The bloom setting the story asked for.</summary>
        public int Setting { get; private set; }

        public void SetBloom(int setting)
        {
            Setting = setting;
        }
    }
}
