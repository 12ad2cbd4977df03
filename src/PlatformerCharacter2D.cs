using System;
using System.Collections;

using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Drives the hero: ground checks, run speed, jump and double jump, and distance-based power-ups.
/// All of it is skipped while the game is paused.
/// </summary>
public class PlatformerCharacter2D : MonoBehaviour
{
    private int i;
    public static PlatformerCharacter2D instance;
    public GameObject magnet;
    [HideInInspector]public float timeMagnet, timeMultiply;
    [HideInInspector]public float distMagnet, distMultiply;
    [HideInInspector]public bool isMultiply;
    [HideInInspector]public bool facingRight = true; // For determining which way the player is currently facing.
    [SerializeField] private bool airControl; // Whether or not a player can steer while jumping;
    [SerializeField] private LayerMask whatIsGround; // A mask determining what is ground to the character

    [SerializeField] private float maxSpeed = 10f; // The fastest the player can travel in the x axis.
    [SerializeField] private float jumpForce = 10000f; // Amount of force added when the player jumps.
    [Range(0, 1)][SerializeField] private float crouchSpeed = 1f; // Amount of maxSpeed applied to crouching movement. 1 = 100%

    private float groundedRadius = .4f; // Radius of the overlap circle to determine if grounded
    private Transform groundCheck; 
    private Transform UnigroundCheck;// A position marking where to check if the player is grounded.
    private bool grounded; // Whether or not the player is grounded.
    private float ceilingRadius = .01f; // Radius of the overlap circle to determine if the player can stand up
    private Transform ceilingCheck; // A position marking where to check for ceilings
    private Animator anim; // Reference to the player's animator component.
    private bool doubleJump;
    private bool magnetEnabled;
    public bool shieldEnabled;
    private Transform shield;
    private bool enableSoundScript;
    private CircleCollider2D circol;
    private BoxCollider2D boxcol;

    private PolygonCollider2D polyCol;

    public bool playerLoadingComplete;
    private void Awake()
    {
        // Setting up references.
        groundCheck = transform.Find("GroundCheck");
        UnigroundCheck = transform.Find("UniGroundCheck");

        ceilingCheck = transform.Find("CeilingCheck");

        shield = GameObject.Find("shield").transform;

        anim = GetComponent<Animator>();
        playerLoadingComplete = true;
    }
    void Start()
    {

        // instance is set in Start, not Awake, so other scripts must not read it during their own
        // Awake.
        instance = this;
        enableSoundScript = false;
        circol = GetComponent<CircleCollider2D>();
        boxcol = GetComponent<BoxCollider2D>();
        polyCol = GetComponent<PolygonCollider2D>();
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        {
            // Items are collected on contact here only while the magnet is off.
            if (magnetEnabled == false)
            {
                if (col.tag == "Item")
                {
                    // An item being pulled in has its coroutines stopped and useAbsorb cleared
                    // before it is collected.
                    if (col.GetComponent<Item>().useAbsorb == true)
                    {
                        col.GetComponent<Item>().useAbsorb = false;
                        col.GetComponent<Item>().StopAllCoroutines();
                    }
                    col.GetComponent<Item>().ItemGet();
                }
            }
        }
    }
    private void FixedUpdate()
    {
        // Once distance reaches 3000, the second spawner is enabled. This runs every physics step
        // and looks up the object each time.
        if (GameAttribute.instance.distance >= 3000)
        {
            GameObject.Find("enemySpawn2").GetComponent<SpawnScript>().enabled = true;
        }


        if (GameAttribute.instance.pause == false)
        {
           
            // Each form uses its own ground check point. The polygon collider is enabled only in
            // the fast form.
            if (GameAttribute.instance.Unicorn == false)
            {
                polyCol.enabled = false;
                circol.radius = .18f;
                anim.SetBool("Unicorn", GameAttribute.instance.Unicorn);
                // The player is grounded if a circlecast to the groundcheck position hits anything designated as ground
                // This can be done using layers instead but Sample Assets will not overwrite your project settings.
                grounded = Physics2D.OverlapCircle(groundCheck.position, groundedRadius, whatIsGround);
                // Sound is switched on once, when distance first reaches 10. If soundEnable is
                // false at that moment, sound stays off for the rest of the run, because
                // enableSoundScript is already set.
                if (GameAttribute.instance.distance >= 10)
                {
                    if (enableSoundScript == false)
                    {
                        enableSoundScript = true;
                        print("GameAttribute.instance.soundEnable=" + GameAttribute.instance.soundEnable);
                        if (GameAttribute.instance.soundEnable == true)
                        {
                            GameObject.Find("SoundManager").GetComponent<SoundManager>().enabled = true;
                            GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled = true;

                            GameObject.Find("explosionParticle").GetComponent<AudioSource>().enabled = true;
                            GameObject.Find("Gun").GetComponent<AudioSource>().enabled = true;

                        }
                    }
                }
                anim.SetBool("Ground", grounded);
            }
            else if (GameAttribute.instance.Unicorn == true)
            {

                
                polyCol.enabled = true;
                boxcol.center = new Vector3(.13f, -.06f, 1);
                boxcol.size = new Vector3(.96f, .73f, 1);

                circol.radius = .18f;
                anim.SetBool("Unicorn", GameAttribute.instance.Unicorn);
                // The player is grounded if a circlecast to the groundcheck position hits anything designated as ground
                // This can be done using layers instead but Sample Assets will not overwrite your project settings.
                grounded = Physics2D.OverlapCircle(UnigroundCheck.position, groundedRadius, whatIsGround);
                anim.SetBool("Uni_Ground", grounded);

            }

            // Set the vertical animation
            anim.SetFloat("vSpeed", GetComponent<Rigidbody2D>().velocity.y);
            // If the player is grounded..
            if (grounded)
            { // ... the player can double jump.
                // Touching ground re-arms the double jump.
                doubleJump = false;
            }
            CheckPowerUpEn();
            if (magnetEnabled == true)
            {
                MagnetDist();
            }
        }
    }
    /// <summary>
    /// Sets only the x velocity: move times maxSpeed, so 2.0 × 10 = 20 units/s. The y velocity is
    /// kept, so gravity and jumps still apply.
    /// </summary>
    public void Move(float move, bool crouch, bool jump)
    {
        if (GameAttribute.instance.pause == false)
        {
            i++;
            // If crouching, check to see if the character can stand up
            if (!crouch && anim.GetBool("Crouch"))
            {
                // If the character has a ceiling preventing them from standing up, keep them crouching
                if (Physics2D.OverlapCircle(ceilingCheck.position, ceilingRadius, whatIsGround))
                {
                    crouch = true;
                }
            }


            anim.SetBool("Crouch", crouch);
            //only control the player if grounded or airControl is turned on
            if (grounded || airControl || GameAttribute.instance.pause == false)
            {
                // Reduce the speed if crouching by the crouchSpeed multiplier
                move = (crouch ? move * crouchSpeed : move);
                // The Speed animator parameter is set to the absolute value of the horizontal input.
                anim.SetFloat("Speed", Mathf.Abs(move));
                // Move the character
                GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);


                // If the input is moving the player right and the player is facing left...
                if (move > 0f && !facingRight)
                {
                    // ... flip the player.
                    Flip();
                }
                // Otherwise if the input is moving the player left and the player is facing right...
                else if (move < 0f && facingRight)
                {
                    // ... flip the player.
                    Flip();
                }
            }
            // If the player should jump...
            if (grounded || !doubleJump)
            {
                if (jump)
                {
                    // Add a vertical force to the player
                    anim.SetBool("Ground", false);
                    // Vertical speed is zeroed first, so a jump gives the same lift whether the
                    // hero is rising or falling.
                    GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
                    // Uses the default ForceMode2D.Force, applied during a single physics step.
                    // This is why jumpForce is large.
                    GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
                    if (!grounded)
                    {
                        doubleJump = true;
                    }
                }

            }
        }
    }
    /// <summary>
    /// Mirroring the x scale also mirrors every child, including the check points.
    /// </summary>
    private void Flip()
    {
        // Switch the way the player is labelled as facing
        facingRight = !facingRight;

        // Multiply the player's x local scale by -1
        Vector3 theScale = transform.localScale;

        theScale.x *= -1;

        transform.localScale = theScale;
    }
    /// <summary>
    /// At most one power-up is started per step, in this order: double score, magnet, shield.
    /// powerUpMaxDist is an end mark on GameAttribute distance, not a length.
    /// </summary>
    void CheckPowerUpEn()
    {
        if (GameAttribute.instance.powerUp2xEn == true)
        {
            // powerUp2xEn is cleared once its window starts, as magnet and shield clear theirs.
            GameAttribute.instance.powerUp2xEn = false;
            startMultiplyDist(GameAttribute.instance.powerUpMaxDist);
            GameAttribute.instance.multiplyValue = 2;

        }
        else if (GameAttribute.instance.powerUpMagnetEn == true)
        {
            GameAttribute.instance.powerUpMagnetEn = false;
            startMagnetDist(GameAttribute.instance.powerUpMaxDist);
        }
        else if (GameAttribute.instance.ShieldPower == true)
        {
            startShield(GameAttribute.instance.powerUpMaxDist);
            GameAttribute.instance.ShieldPower = false;
        }
    }
    /// <summary>
    /// The magnet ends from FixedUpdate through MagnetDist once distance reaches distMagnet.
    /// </summary>
    public void startMagnetDist(float distance)
    {
        StopCoroutine("MagnetDist");
        magnet.SetActive(true);
        magnet.collider2D.enabled = true;
        magnetEnabled = true;
        GameAttribute.instance.magnetEnabled = true;
        distMagnet = distance;

    }
    public void MagnetDist()
    {
        // Compares the whole-number part of distance: 499.7 against 500 keeps the magnet on.
        while ((int)GameAttribute.instance.distance < distMagnet)
        {
            return;

        }
        magnetEnabled = false;
        GameAttribute.instance.magnetEnabled = false;

        magnet.collider2D.enabled = false;
        magnet.SetActive(false);
    }
    public void startMultiplyDist(float distance)
    {
        StopCoroutine("MultiplyDist");
        isMultiply = true;
        distMultiply = distance;
        StartCoroutine(MultiplyDist());
    }
    IEnumerator MultiplyDist()
    {
        while (GameAttribute.instance.distance < distMultiply)
        {
            yield return 0;

        }
        isMultiply = false;
    }
    /// <summary>
    /// The shield shares distMultiply and isMultiply with double score. Starting either one moves
    /// the end mark for both.
    /// </summary>
    public void startShield(float distance)
    {
        StopCoroutine("ShieldDist");

        isMultiply = true;
        shieldEnabled = true;

        shield.GetComponent<SpriteRenderer>().enabled = true;
        distMultiply = distance;

        StartCoroutine(ShieldDist());
    }
    IEnumerator ShieldDist()
    {
        while (GameAttribute.instance.distance < distMultiply)
        {
            yield return 0;

        }
        isMultiply = false;
        shieldEnabled = false;
        shield.GetComponent<SpriteRenderer>().enabled = false;
    }
    /// <summary>
    /// Unity also calls Reset when the component is reset in the Inspector.
    /// </summary>
    public void Reset()
    {
        transform.position = new Vector3(-9.045844f, 2.879091f, 0);
    }
}
