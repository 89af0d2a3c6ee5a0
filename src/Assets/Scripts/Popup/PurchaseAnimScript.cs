/*
 * Animates a purchase token in two stages on unscaled time, so it also plays while the game is
 * paused. First comes a burst in a random direction that slows down, then an eased flight to the
 * target, after which the object is destroyed.
 */
using System.Collections;
using UnityEngine;

public class PurchaseAnimScript : MonoBehaviour
{
    [SerializeField]
    private float initialForce = 200f;

    [SerializeField]
    private float minDeceleration = 600f;

    [SerializeField]
    private float maxDeceleration = 800f;

    [SerializeField]
    private float timeBeforeTravel = 0.25f;

    [SerializeField]
    private float travelTime = 1.0f;

    private IEnumerator InitialForce(Vector3 startPosition, Vector3 direction, Vector3 endPosition)
    {
        float timer = 0f;
        float velocity = initialForce;
        // The deceleration is random per token; with a start speed of 200 and deceleration of 700
        // over 0.25 s, the token ends at 25 units per second after about 28 units.
        float deceleration = -Random.Range(minDeceleration, maxDeceleration);
        while (timer < timeBeforeTravel)
        {
            timer += Time.unscaledDeltaTime;
            transform.position += direction * velocity * Time.unscaledDeltaTime;
            velocity += deceleration * Time.unscaledDeltaTime;
            yield return null;
        }
        StartCoroutine(Travel(endPosition));
    }

    private IEnumerator Travel(Vector3 endPosition)
    {
        float timer = 0f;
        // The flight starts from wherever the burst left the token, not from the original start.
        Vector3 startPosition = transform.position;
        while (timer < travelTime)
        {
            timer += Time.unscaledDeltaTime;
            transform.position = Vector3.Lerp(startPosition, endPosition, Mathf.SmoothStep(0f, 1f, timer / travelTime));
            yield return null;
        }
        Destroy(gameObject);
    }

    public void OnAnim(Vector3 startPosition, Vector3 endPosition)
    {
        Vector2 direction = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        StartCoroutine(InitialForce(startPosition, direction.normalized, endPosition));
    }
}
