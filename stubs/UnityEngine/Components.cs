// Stand-in for the Unity engine's assets (Sprite, TextAsset, AudioClip) and the components AudioSource,
// SpriteRenderer and Rigidbody2D.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays a clip for its length of game time and keeps the clip it plays.
    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        double playingUntil = -1;

        public bool isPlaying { get { return EngineHost.time < playingUntil; } }
        public void PlayOneShot(AudioClip clip) { this.clip = clip; playingUntil = System.Math.Max(playingUntil, EngineHost.time + clip.length); }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public enum ForceMode2D { Impulse }

    // No gravity or collisions: the velocity moves the body each frame.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // An impulse on a body of mass 1 adds to its velocity.
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += force; }

        internal void Step() { transform.position += (Vector3)(velocity * Time.deltaTime); }
    }
}
