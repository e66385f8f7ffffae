/*
 * Plays a star that grows while spinning, then shrinks while flying toward MenuManager.Setting,
 * then returns to the pool. Each scale step is fixed per frame, while movement uses deltaTime.
 */
using System.Collections;
using UnityEngine;

public class Animation_Star : MonoBehaviour
{
    [Header("Animation")]
    public string ObjectName;

    //Call this from other script.
    public void Start_StarAnimation()
    {
        // Starting from x 0.1, growth of 0.05 per frame reaches 1 in about 18 frames.
        transform.localScale = new Vector3(0.1f, 0, 1);
        StartCoroutine("Star_BecomeBigger");
    }

    IEnumerator Star_BecomeBigger()
    {
        while (transform.localScale.x < 1)
        {
            float value = transform.localScale.x + 0.05f;
            // A Vector2 assignment sets z scale to 0.
            transform.localScale = new Vector2(value, value);
            transform.Rotate(Vector3.forward, 2);

            yield return null;
        }

        StartCoroutine("Star_Moving");
    }

    IEnumerator Star_Moving()
    {
        // Shrinking 0.04 per frame from about 1 to 0.1 takes about 23 frames; the star stops short
        // of Setting if it is farther than that flight covers at 2 units per second.
        while (transform.localScale.x > 0.1f)
        {
            float value = transform.localScale.x - 0.04f;
            transform.localScale = new Vector2(value, value);

            Vector3 dif = MenuManager.Instance.Setting.transform.position - transform.position;

            Vector3 direction = dif.normalized;
            float distance = dif.magnitude;

            if (distance > 2 * Time.deltaTime)
                direction *= (2 * Time.deltaTime);
            else
                direction *= distance;

            transform.position += direction;
            transform.Rotate(Vector3.forward, 2);

            yield return null;
        }

        Disapear();
    }

    public void Disapear()
    {
        ObjectPool.Instance.PushToPool(ObjectName, gameObject);
        gameObject.SetActive(false);
    }
}
