// Stand-in for the Unity engine's assets (Sprite, TextAsset, AudioClip) and the components AudioSource,
// SpriteRenderer and Rigidbody2D.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays a clip for its length of game time.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        double playingUntil = -1;

        public bool isPlaying { get { return EngineHost.time < playingUntil; } }
        public void Play() { if (clip != null) playingUntil = EngineHost.time + clip.length; }
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null && EngineHost.time + clip.length > playingUntil) playingUntil = EngineHost.time + clip.length;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public enum ForceMode2D { Force, Impulse }

    // No gravity or collisions: the velocity moves the body each frame.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime) / mass;
        }

        internal void Step() { transform.position += (Vector3)(velocity * Time.deltaTime); }
    }
}
