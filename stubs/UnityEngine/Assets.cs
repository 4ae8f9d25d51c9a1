// Stand-in for Unity's Sprite, Texture, Texture2D, Material, AudioClip and Font (blank named placeholders): not the real library.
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

    public class Font : Object
    {
    }
}
