/*
 * Moves the player from four input buttons and reshapes it by the RageManager state, which runs
 * from -3 to 3. Negative states speed the player up and tint it blue at normal size. Positive
 * states slow it, tint it red and enlarge it. Touching a "Damage" trigger costs a life, resets
 * rage to zero, plays hitSfx and starts a flashing invulnerability window. If the player still
 * touches the same collider when the window ends and can still move, the hit repeats.
 * HealthManager clears canMove at zero health, which stops both movement and repeated hits.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public float speed = 5f;
    /// <summary>
    /// This is the length of the flashing window in seconds. flashSpeed is the duration of each
    /// hidden or shown half of one flash.
    /// </summary>
    public float invicibilityTime = 2f;
    public float flashSpeed = .1f;
    public bool isMoving = false;
    public bool canMove = true;
    public bool isHit;
    public AudioClip hitSfx;

    Collider2D coll;
    Animator anim;
    SpriteRenderer rend;
    Rigidbody2D rb2d;
    HealthManager hlth;

    /// <summary>
    /// The originals are captured once in Awake, so each rage multiplier applies to the base values
    /// rather than compounding frame after frame.
    /// </summary>
    float originalSpeed;
    Vector3 originalScale;
    int currentState;
    Color originalColor;

    void Awake()
    {
        coll = gameObject.GetComponent<Collider2D>();
        anim = gameObject.GetComponent<Animator>();
        rend = gameObject.GetComponent<SpriteRenderer>();
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        hlth = gameObject.GetComponent<HealthManager>();
        currentState = 0;
        originalScale = transform.localScale;
        originalColor = rend.color;
        originalSpeed = speed;
    }

    void Update()
    {
        currentState = RageManager.instance.state;
        // A state outside -3..3 matches no case and leaves speed, colour and scale as they are.
        switch (RageManager.instance.state)
        {
            case -3:
                    // With the default speed of 5, this gives 7.5.
                    speed = originalSpeed * 1.5f;
                    // Each frame moves halfway toward a target colour that is 80% of the way from
                    // originalColor to blue. After three frames the colour has covered 87.5% of
                    // the gap.
                    rend.color = Color.Lerp(rend.color, (Color.Lerp(originalColor, Color.blue, .8f)), .5f);

                    // Scale eases halfway back to the original every frame. The z scale is forced
                    // to 0.
                    transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, originalScale.x, .5f), Mathf.Lerp(transform.localScale.y, originalScale.y, .5f), 0);
                break;
            case -2:
                speed = originalSpeed * 1.35f;
                rend.color = Color.Lerp(rend.color, (Color.Lerp(originalColor, Color.blue, .5f)), .5f);

                transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, originalScale.x, .5f), Mathf.Lerp(transform.localScale.y, originalScale.y, .5f), 0);
                break;
            case -1:
                speed = originalSpeed * 1.2f;
                rend.color = Color.Lerp(rend.color, (Color.Lerp(originalColor, Color.blue, .3f)), .5f);

                transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, originalScale.x, .5f), Mathf.Lerp(transform.localScale.y, originalScale.y, .5f), 0);
                break;
            case 0:
                speed = originalSpeed;
                rend.color = Color.Lerp(rend.color, originalColor, .5f);

                transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, originalScale.x, .5f), Mathf.Lerp(transform.localScale.y, originalScale.y, .5f), 0);
                break;
            case 1:
                speed = originalSpeed * 0.8f;
                rend.color = Color.Lerp(rend.color, (Color.Lerp(originalColor, Color.red, .3f)), .5f);

                // Scale eases toward 1.3 times the original. Starting from a scale of 1, it goes
                // to 1.15 after one frame and 1.225 after two.
                transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, originalScale.x * 1.3f, .5f), Mathf.Lerp(transform.localScale.y, originalScale.y * 1.3f, .5f), 0);
                break;
            case 2:
                speed = originalSpeed * 0.65f;
                rend.color = Color.Lerp(rend.color, (Color.Lerp(originalColor, Color.red, .5f)), .5f);

                transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, originalScale.x * 1.6f, .5f), Mathf.Lerp(transform.localScale.y, originalScale.y * 1.6f, .5f), 0);
                break;
            case 3:
                speed = originalSpeed * 0.5f;
                rend.color = Color.Lerp(rend.color, (Color.Lerp(originalColor, Color.red, .8f)), .5f);

                transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, originalScale.x * 2f, .5f), Mathf.Lerp(transform.localScale.y, originalScale.y * 2f, .5f), 0);
                break;
        }
    }

    void FixedUpdate()
    {
        if (canMove)
        {
            Vector3 movement = Vector3.zero;
            if (Input.GetButton("Left"))
                movement += Vector3.left * speed * Time.deltaTime;
            if (Input.GetButton("Right"))
                movement += Vector3.right * speed * Time.deltaTime;
            if (Input.GetButton("Up"))
                movement += Vector3.up * speed * Time.deltaTime;
            if (Input.GetButton("Down"))
                movement += Vector3.down * speed * Time.deltaTime;


            // Opposite buttons cancel out to zero, which counts as not moving.
            if (movement == Vector3.zero)
            {
                isMoving = false;
            }
            else
            {                
                // Only the direction of movement is used: it is normalized and then scaled once by
                // speed and deltaTime. For example, Left plus Up becomes (-0.707, 0.707), so
                // diagonals are not faster than straight moves.
                rb2d.MovePosition(gameObject.transform.position + (movement.normalized * speed * Time.deltaTime));
                isMoving = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // isHit blocks a second damage coroutine while one is already running.
        if (other.gameObject.tag == "Damage" && !isHit)
        {
            StartCoroutine(DamageCoroutine(other));
            isHit = true;
        }
    }

    IEnumerator DamageCoroutine(Collider2D other)
    {
        hlth.LoseLife();
        // Adding the negative of currentRage brings rage to exactly zero.
        RageManager.instance.addRage(-RageManager.instance.currentRage);
        SoundManager.instance.PlaySFX(hitSfx);
        float flashIndicator = 0f;
        // Each pass hides and then shows the sprite and takes 2 × flashSpeed, which is 0.2 s with
        // the defaults. The loop lasts about invicibilityTime seconds and always ends with the
        // sprite visible.
        while (flashIndicator <= invicibilityTime)
        {
            rend.enabled = false;
            yield return new WaitForSeconds(flashSpeed);
            rend.enabled = true;
            yield return new WaitForSeconds(flashSpeed);
            flashIndicator += flashSpeed * 2;
        }
        // When the overlap persists, a fresh hit starts and isHit stays true. Otherwise the player
        // can be hit again.
        if (canMove && coll.IsTouching(other))
        {
            StartCoroutine(DamageCoroutine(other));
        }
        else
            isHit = false;
    }
}
