/*
 * Plays a short hop on each enable: the object rises floatDistance above its rest position and
 * drops back while spinning, with its collider off until it lands. Two coroutines run side by
 * side, and the spin lasts floatTime plus fallTime so both end together.
 */
using System.Collections;
using UnityEngine;

public class ItemDropAnim : MonoBehaviour
{
    [SerializeField]
    private float floatTime = 0.25f;

    [SerializeField]
    private float oscillations = 3f;

    [SerializeField]
    private float floatDistance = 1f;

    [SerializeField]
    private float fallTime = 0.25f;

    [SerializeField]
    private float floatExponent = 1.5f;

    [SerializeField]
    private float fallExponent = 0.5f;

    [SerializeField]
    private BoxCollider2D box;

    private Vector3 position = Vector3.zero;

    private void Awake()
    {
        // The rest position is captured once, so every replay starts and lands at the same local
        // spot.
        position = transform.localPosition;
    }

    private IEnumerator DoPositionAnim()
    {
        box.enabled = false;
        float timer = 0f;
        Vector3 position = this.position;
        Vector3 targetPosition = this.position + Vector3.up * floatDistance;
        while (timer < floatTime)
        {
            timer += Time.deltaTime;
            // The exponent shapes the rise: at halfway, 0.5 to the power 1.5 gives about 0.35 of
            // the distance. Lerp clamps its fraction, so an overshooting timer still ends exactly
            // on target.
            transform.localPosition = Vector3.Lerp(position, targetPosition, Mathf.Pow(timer / floatTime, floatExponent));
            yield return null;
        }

        timer = 0f;
        position = transform.localPosition;
        targetPosition = this.position;
        while (timer < fallTime)
        {
            timer += Time.deltaTime;
            // Exponent 0.5 makes the fall start fast: at halfway it has already covered about 0.71
            // of the way down.
            transform.localPosition = Vector3.Lerp(position, targetPosition, Mathf.Pow(timer / fallTime, fallExponent));
            yield return null;
        }
        box.enabled = true;
    }

    private IEnumerator DoRotationAnim()
    {
        float timer = 0f;
        float time = floatTime + fallTime;
        // Degrees per second for the requested turns; with the defaults, 3 turns over 0.5 s is
        // 2160 degrees per second.
        float speed = oscillations * 360f / time;
        while (timer < time)
        {
            timer += Time.deltaTime;
            transform.rotation *= Quaternion.Euler(Vector3.forward * speed * Time.deltaTime);
            yield return null;
        }
        // Snaps upright because per-frame steps do not add up to exact whole turns.
        transform.rotation = Quaternion.identity;
    }

    private void OnEnable()
    {
        StopAllCoroutines();
        StartCoroutine(DoPositionAnim());
        StartCoroutine(DoRotationAnim());
    }
}
