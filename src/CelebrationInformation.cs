/*
 * Drives one pooled celebration particle: a random tint, a random impulse, a repeating vertical
 * squash, and a return to the pool when its frame-counted lifetime ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CelebrationInformation : MonoBehaviour
{
    public string ObjectName;
    public Rigidbody2D rigidbody2D;
    public float Time;
    public List<Color32> Color = new List<Color32>();

    private void Awake()
    {
        rigidbody2D = GetComponent<Rigidbody2D>();
    }

    public void Start_Effect()
    {
        // Only the first five colors can be chosen, so the list needs at least five.
        int number = Random.Range(0, 5);
        GetComponent<SpriteRenderer>().color = Color[number];

        transform.localScale = new Vector2(0.03f, 0.03f);
        // Lifetime of 4 to 6 units, counted down by 1/60 per frame.
        Time = Random.Range(4f, 6f);
        StartCoroutine("GoDisapear");
    }

    public void AddForceRight()
    {
        float power = Random.Range(1f, 2f);

        rigidbody2D.AddForce(transform.up * power, ForceMode2D.Impulse);
        // Sideways push is half the upward push, for example power 1.5 gives 1.5 up and 0.75
        // right.
        rigidbody2D.AddForce(transform.right * power * 0.5f, ForceMode2D.Impulse);
    }

    public void AddForceLeft()
    {
        float power = Random.Range(1f, 2f);

        rigidbody2D.AddForce(transform.up * power, ForceMode2D.Impulse);
        rigidbody2D.AddForce(transform.right * -power * 0.5f, ForceMode2D.Impulse);
    }

    IEnumerator GoDisapear()
    {
        while(Time > 0)
        {
            // A fixed step per frame, so the lifetime is about 240 to 360 frames whatever the
            // frame rate.
            Time -= 1f / 60f;
            float value = transform.localScale.y - 0.0005f;

            transform.localScale = new Vector2(0.03f, value);

            // Y scale drops 0.0005 per frame from 0.03; it reaches -0.03 after 120 frames, which
            // flips the sprite, and then resets to 0.03 to repeat.
            if (transform.localScale.y <= -0.03f)
                transform.localScale = new Vector2(0.03f, 0.03f);

            if(Time <= 0)
                Disapear();
            
            yield return null;
        }
    }

    public void Disapear()
    {
        ObjectPool.Instance.PushToPool(ObjectName, gameObject);
        gameObject.SetActive(false);
    }
}
