/*
 * Animates the player's arms and spawns the shooter object. On Start the player runs from startPos
 * to endPos, and attacks are refused until that run ends. Three pose sets (default, bow, stab) are
 * hidden reference transforms; each frame Update moves the visible animArms toward one of them
 * according to state. Default-type attacks play a stab, and after OnStabAnimEnd the arms ease back
 * to default. Bow-type attacks draw the bow, and Update starts the undraw after bowDrawActiveTime
 * seconds with no further bow attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAnim : MonoBehaviour
{
    [System.Serializable]
    public enum AnimState { Run, Idle, Bow, Bow_Undraw, Stab, Unstab, };    
    [System.Serializable]
    public enum AnimType { Default, Bow, Hadez };
    [System.Serializable]
    public class PlayerArms
    {
        public Transform arms;
        public Transform lArm;
        public Transform rArm;
    }
    /// <summary>
    /// Start replaces this at once with Run through RunToPos.
    /// </summary>
    AnimState state = AnimState.Idle;
    /// <summary>
    /// The default, bow and stab sets are only read as target poses; Start shows only animArms,
    /// which is the set that moves.
    /// </summary>
    [SerializeField] PlayerArms defaultArms = new PlayerArms();
    [SerializeField] PlayerArms bowArms = new PlayerArms();
    [SerializeField] PlayerArms stabArms = new PlayerArms();
    [SerializeField] PlayerArms animArms = new PlayerArms();
    [SerializeField] float initialRunTime = 1;
    /// <summary>
    /// Seconds the bow stays drawn after the most recent bow attack.
    /// </summary>
    [SerializeField] float bowDrawActiveTime = 1;
    [SerializeField] float bowDrawAnimTime = 0.2f;
    [SerializeField] float bowUndrawAnimTime = 0.5f;
    /// <summary>
    /// Follow rate for the Bow state. Each frame the arms close deltaTime × speed of the remaining
    /// gap, so at 60 fps a speed of 3 closes 5% per frame.
    /// </summary>
    [SerializeField] float bowAnimSpeed = 3;
    [SerializeField] float unstabAnimSpeed = 3;
    /// <summary>
    /// Natural length of the stab animation, used to speed it up when the attack interval is
    /// shorter.
    /// </summary>
    [SerializeField] float attackAnimTime = 1;
    AnimType type;
    public void SetType(AnimType type)
    {
        this.type = type;
        // The Animator's "Type" integer mirrors the enum value.
        anim.SetInteger("Type", (int)type);
    }

    [SerializeField] GameObject shooterPrefab;
    [SerializeField] Transform shooterParent;
    [SerializeField] Animator anim;
    [SerializeField] Transform lArmWeapon, rArmWeapon, floatingWeapon;

    [SerializeField] Vector3 startPos, endPos;
    public GameObject InitShooter(GameObject shooterPrefab)
    {
        // If a shooter already exists it is returned, and the argument is ignored.
        if (shooterParent.childCount > 0) return shooterParent.GetChild(0).gameObject;
        // The inspector prefab, when set, replaces the argument.
        if (this.shooterPrefab != null) shooterPrefab = this.shooterPrefab;
        GameObject shooter = Instantiate(shooterPrefab, shooterParent);
        // The shooter prefab must carry both PlayerController and PlayerAnimWeapon.
        shooter.GetComponent<PlayerController>().SetPlayerAnim(this);
        shooter.GetComponent<PlayerAnimWeapon>().Init(lArmWeapon, rArmWeapon, floatingWeapon);
        return shooter;
    }

    void Start()
    {
        if (shooterPrefab)
        {
            InitShooter(shooterPrefab);
        }
        // Reference poses are hidden; only animArms is shown.
        defaultArms.arms.gameObject.SetActive(false);
        stabArms.arms.gameObject.SetActive(false);
        bowArms.arms.gameObject.SetActive(false);
        animArms.arms.gameObject.SetActive(true);
        StartCoroutine(RunToPos());
    }

    IEnumerator RunToPos()
    {
        state = AnimState.Run;
        transform.localPosition = startPos;
        float timer = 0;
        while (timer < initialRunTime)
        {
            timer += Time.deltaTime;
            // Lerp clamps its factor at 1, so overshooting on the last frame is harmless.
            transform.localPosition = Vector3.Lerp(startPos, endPos, timer / initialRunTime);
            yield return null;
        }
        state = AnimState.Idle;
        transform.localPosition = endPos;
        // Only now does state leave Run, so SetAttackTrigger starts accepting attacks.
        anim.SetTrigger("Idle");
    }

    IEnumerator LerpArmPos(Transform arm, Vector3 from, Vector3 to, float time)
    {
        float timer = 0;
        // The timer grows before the factor is computed, so the last frame uses a factor of at
        // least 1. Slerp clamps it, and the arm ends exactly at the target.
        while (timer < time)
        {
            timer += Time.deltaTime;
            // Vector3.Slerp treats both positions as vectors from the world origin and
            // interpolates between them that way.
            arm.position = Vector3.Slerp(from, to, timer / time);
            yield return null;
        }
    }
    IEnumerator LerpArmRot(Transform arm, Quaternion from, Quaternion to, float time)
    {
        float timer = 0;
        while (timer < time)
        {
            timer += Time.deltaTime;
            arm.rotation = Quaternion.Slerp(from, to, timer / time);
            yield return null;
        }
    }

    Coroutine AnimationCoroutine;
    IEnumerator DoBowDrawAnim()
    {
        state = AnimState.Bow;
        // These move the bow reference arms from the default pose to where the bow arms stood when
        // the coroutine began. Update's Bow branch makes the visible arms chase them meanwhile.
        StartCoroutine(LerpArmPos(bowArms.lArm, defaultArms.lArm.position, bowArms.lArm.position, bowDrawAnimTime));
        StartCoroutine(LerpArmRot(bowArms.lArm, defaultArms.lArm.rotation, bowArms.lArm.rotation, bowDrawAnimTime));
        StartCoroutine(LerpArmPos(bowArms.rArm, defaultArms.rArm.position, bowArms.rArm.position, bowDrawAnimTime));
        StartCoroutine(LerpArmRot(bowArms.rArm, defaultArms.rArm.rotation, bowArms.rArm.rotation, bowDrawAnimTime));
        // State is already Bow, so bowDrawActiveTimer counts down during the draw too.
        yield return new WaitForSeconds(bowDrawAnimTime);
        anim.SetTrigger("Idle");
        anim.SetBool("Bow", true);
        // Clearing the handle lets Update start the undraw once the timer expires.
        AnimationCoroutine = null;
    }

    IEnumerator DoBowUndrawAnim()
    {
        state = AnimState.Bow_Undraw;
        // The visible arms are moved straight from where they are to the default pose. The
        // Bow_Undraw branch of Update does nothing, so nothing competes with these coroutines.
        StartCoroutine(LerpArmPos(animArms.lArm, animArms.lArm.position, defaultArms.lArm.position, bowUndrawAnimTime));
        StartCoroutine(LerpArmRot(animArms.lArm, animArms.lArm.rotation, defaultArms.lArm.rotation, bowUndrawAnimTime));
        StartCoroutine(LerpArmPos(animArms.rArm, animArms.rArm.position, defaultArms.rArm.position, bowUndrawAnimTime));
        StartCoroutine(LerpArmRot(animArms.rArm, animArms.rArm.rotation, defaultArms.rArm.rotation, bowUndrawAnimTime));
        yield return new WaitForSeconds(bowUndrawAnimTime);
        anim.SetTrigger("Idle");
        anim.SetBool("Bow", false);
        state = AnimState.Idle;
        AnimationCoroutine = null;
    }

    /// <summary>
    /// Update then eases the arms back, and shows the weapons again once they are near the default
    /// pose.
    /// </summary>
    public void OnStabAnimEnd()
    {
        state = AnimState.Unstab;
        rArmWeapon.gameObject.SetActive(false);
        lArmWeapon.gameObject.SetActive(false);
    }

    void Update()
    {
        switch (state)
        {
            case AnimState.Run:
            case AnimState.Idle:
                // In Run and Idle the visible arms snap to the default pose every frame.
                animArms.lArm.position = defaultArms.lArm.position;
                animArms.lArm.rotation = defaultArms.lArm.rotation;
                animArms.rArm.position = defaultArms.rArm.position;
                animArms.rArm.rotation = defaultArms.rArm.rotation;
                break;
            case AnimState.Stab:
                animArms.lArm.position = stabArms.lArm.position;
                animArms.lArm.rotation = stabArms.lArm.rotation;
                animArms.rArm.position = stabArms.rArm.position;
                animArms.rArm.rotation = stabArms.rArm.rotation;
                break;
            case AnimState.Unstab:
                // Exponential easing: each frame closes deltaTime × unstabAnimSpeed of the
                // remaining gap. Slerp clamps that factor at 1.
                animArms.lArm.position += (defaultArms.lArm.position - animArms.lArm.position) * Time.deltaTime * unstabAnimSpeed;
                animArms.lArm.rotation = Quaternion.Slerp(animArms.lArm.rotation, defaultArms.lArm.rotation, Time.deltaTime * unstabAnimSpeed);
                animArms.rArm.position += (defaultArms.rArm.position - animArms.rArm.position) * Time.deltaTime * unstabAnimSpeed;
                animArms.rArm.rotation = Quaternion.Slerp(animArms.rArm.rotation, defaultArms.rArm.rotation, Time.deltaTime * unstabAnimSpeed);
                // Both arms must be within 0.1 units of the default position (squared distance
                // under 0.01). Rotation is not checked.
                if ((defaultArms.lArm.position - animArms.lArm.position).sqrMagnitude < 0.01f && (defaultArms.rArm.position - animArms.rArm.position).sqrMagnitude < 0.01f)
                {
                    state = AnimState.Idle;
                    rArmWeapon.gameObject.SetActive(true);
                    lArmWeapon.gameObject.SetActive(true);
                }
                break;
            case AnimState.Bow:
                animArms.lArm.position += (bowArms.lArm.position - animArms.lArm.position) * Time.deltaTime * bowAnimSpeed;
                animArms.lArm.rotation = Quaternion.Slerp(animArms.lArm.rotation, bowArms.lArm.rotation, Time.deltaTime * bowAnimSpeed);
                animArms.rArm.position += (bowArms.rArm.position - animArms.rArm.position) * Time.deltaTime * bowAnimSpeed;
                animArms.rArm.rotation = Quaternion.Slerp(animArms.rArm.rotation, bowArms.rArm.rotation, Time.deltaTime * bowAnimSpeed);
                // Counts down only while in Bow. Every bow attack resets it.
                bowDrawActiveTimer -= Time.deltaTime;
                // The null check keeps the undraw from starting while the draw coroutine still
                // runs.
                if (bowDrawActiveTimer < 0 && AnimationCoroutine == null)
                {
                    AnimationCoroutine = StartCoroutine(DoBowUndrawAnim());
                }
                break;
            case AnimState.Bow_Undraw:
                break;
        }
    }

    void RotateArm(Transform arm)
    {
        // Direction from the arm to Cursor.position with z removed, so the angle lies in the XY
        // plane.
        Vector3 direction = Cursor.position - arm.position;
        direction.Scale(new Vector3(1, 1, 0));
        direction.Normalize();
        // Angle about z in degrees; a direction of (0, 1) gives 90.
        float rotZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        arm.rotation = Quaternion.Euler(0, 0, rotZ);
    }
    float bowDrawActiveTimer;
    int attackVar;
    public bool SetAttackTrigger(Vector3 target, float attackTime)
    {
        // Returns false during the entry run so callers can tell the attack was refused. Types
        // other than Default and Bow change nothing but still return true.
        if (state == AnimState.Run) return false;
        switch (type)
        {
            case AnimType.Default:
                state = AnimState.Stab;
                RotateArm(stabArms.arms);
                // Attack variation cycles through 0, 1 and then a random 2 or 3. attackVar 0 gives
                // 0, 1 gives 1, 2 gives 2 or 3, and 3 gives 0 again.
                if ((attackVar % 3) > 1)
                {
                    anim.SetInteger("AttackVariation", Random.Range(0, 2) == 0 ? 3 : 2);
                }
                else
                {
                    anim.SetInteger("AttackVariation", attackVar % 3);
                }
                attackVar++;
                anim.SetTrigger("Attack");
                // Shorter intervals speed the clip up: attackAnimTime 1 with attackTime 0.5 gives
                // speed 2. Longer intervals play at normal speed.
                if (attackTime < attackAnimTime) anim.SetFloat("AttackSpeed", attackAnimTime / attackTime);
                else anim.SetFloat("AttackSpeed", 1);
                // Weapons stay hidden through the stab and come back when the Unstab easing ends
                // in Update.
                rArmWeapon.gameObject.SetActive(false);
                lArmWeapon.gameObject.SetActive(false);
                break;
            case AnimType.Bow:
                RotateArm(bowArms.arms);
                // A bow attack during the undraw cancels it. StopAllCoroutines stops every
                // coroutine on this component, including the arm lerps, and Bow state resumes.
                if (state == AnimState.Bow_Undraw)
                {
                    if (AnimationCoroutine != null)
                    {
                        StopAllCoroutines();
                        AnimationCoroutine = null;
                    }
                    state = AnimState.Bow;
                }
                else if (state == AnimState.Idle)
                {
                    if (AnimationCoroutine != null) StopCoroutine(AnimationCoroutine);
                    AnimationCoroutine = StartCoroutine(DoBowDrawAnim());
                }
                bowDrawActiveTimer = bowDrawActiveTime;
                break;
        }
        return true;
    }
}
