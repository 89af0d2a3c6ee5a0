using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss death state that freezes the animator for deathAnimationTime while three loops run at once:
/// random blood splatter inside the collider, repeated hit sounds and a horizontal shake. When the
/// time is up it spawns one larger blood effect and restores animation speed. It then runs the base
/// death handling and stops all its coroutines, which ends the three loops.
/// </summary>
public class BossDeathState : EnemyDeathState
{
    [SerializeField] float deathAnimationTime = 3;
    [SerializeField] float bloodSplatterRate = 0.025f;
    [SerializeField] float bloodSplatterAudioRate = 0.12f;
    [SerializeField] float spasmSpeed = 2f;
    [SerializeField] float spasmWidth = 0.1f;
    [SerializeField] float bloodScale = 1;
    [SerializeField] float finalBloodScale = 2;
    protected override void OnDeathEnter()
    {
        // Clears any earlier run, so a repeated entry does not stack sequences.
        StopAllCoroutines();
        StartCoroutine(DoAnimation());
    }

    IEnumerator DoAnimation()
    {
        anim.speed = 0;

        StartCoroutine(DoBloodSpatter());
        StartCoroutine(DoBloodSpatterAudio());
        StartCoroutine(DoSpriteSpasm());


        yield return new WaitForSeconds(deathAnimationTime);
        ParticlesManager.GenerateBlood(transform.position + new Vector3(box.offset.x, box.offset.y, -0.01f), finalBloodScale);

        anim.speed = 1;

        // The base death step runs only after the animation, so it is delayed by
        // deathAnimationTime.
        base.OnDeathEnter();
        // This also stops the current coroutine, so nothing after it runs.
        StopAllCoroutines();
    }

    IEnumerator DoBloodSpatter()
    {
        // Offsets span half the collider size on each axis, so splatters land inside the box
        // around its offset centre.
        Vector3 size = box.size;
        while (true)
        {
            ParticlesManager.GenerateBlood(
                transform.position + new Vector3(box.offset.x, box.offset.y) + new Vector3(Random.Range(-size.x, size.x) * 0.5f, Random.Range(-size.y, size.y) * 0.5f, -0.01f),
                bloodScale);
            yield return new WaitForSeconds(bloodSplatterRate);
        }
    }

    IEnumerator DoBloodSpatterAudio()
    {
        while (true)
        {
            enemy.OnHitAudio();
            yield return new WaitForSeconds(bloodSplatterAudioRate);
        }

    }

    IEnumerator DoSpriteSpasm()
    {
        bool right = true;
        // The bounds are fixed from the position at the start, so the sprite swings across a band
        // spasmWidth wide. For example, width 0.1 at x 5 swings between 4.95 and 5.05.
        float rightX = transform.position.x + spasmWidth * 0.5f;
        float leftX = transform.position.x - spasmWidth * 0.5f;
        while (true)
        {
            if (right)
            {
                transform.position += Vector3.right * Time.deltaTime * spasmSpeed;
                if (transform.position.x >= rightX)
                {
                    right = false;
                }
            }
            else
            {
                transform.position += Vector3.left * Time.deltaTime * spasmSpeed;
                if (transform.position.x <= leftX)
                {
                    right = true;
                }
            }
            yield return null;
        }
    }
}
