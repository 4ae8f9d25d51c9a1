// Stand-in for Unity's Sprite, Texture, Texture2D, Material and AudioClip (blank named placeholders): not the real library.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }
}
