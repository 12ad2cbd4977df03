/*
 * Reads player input and drives the PlatformerCharacter2D on the same object. Jump presses are
 * caught in Update and used in the next FixedUpdate. While the Unicorn mode is on, FixedUpdate
 * adds extra speed, and a dash briefly shows an effect sprite.
 */
using System.Collections;

using UnityEngine;

using System.Collections.Generic;
/// <summary>
/// This makes sure the component is present, so GetComponent in Awake finds it.
/// </summary>
[RequireComponent(typeof(PlatformerCharacter2D))]
public class Platformer2DUserControl : MonoBehaviour
{
    private PlatformerCharacter2D character;
    public bool jump, dash;
    private bool crouch;
    private Transform Uni_Effect;
    private float h;
    public float speed;
    private void Awake()
    {
        character = GetComponent<PlatformerCharacter2D>();
        // An object named Uni_Effect must exist when Awake runs.
        Uni_Effect = GameObject.Find("Uni_Effect").transform;
    }
    private void Update()
    {
        if (GameAttribute.instance.pause == false && Input.GetButtonDown("Vertical"))
        {
            // GetButtonDown is true only for one rendered frame, so the press is stored here until
            // FixedUpdate passes it on.
            jump = true;
        }
       
    }
    private void FixedUpdate()
    {
        if (GameAttribute.instance.pause == false)
        {
            speed = 0f;

            if (GameAttribute.instance.Unicorn)
            {
                h = Input.GetAxis("Horizontal");
                // The dash flag is public, so other code can trigger a dash without a key press.
                if (Input.GetKeyDown(KeyCode.RightArrow) || dash)
                {
                    dash = false;
                    Uni_Effect.GetComponent<SpriteRenderer>().enabled = true;

                    speed = 2.3f;
                    StartCoroutine(Dash());
                }
                else
                {
                    speed = 0.5f;
                }
            }
            // Normal running gives 0+1.5=1.5. Unicorn cruising gives 0.5+1.5=2.0. A dash step
            // gives 2.3+1.5=3.8.
            character.Move(speed + 1.5f, crouch, jump);

            // The flag is cleared after each Move call, so one press gives at most one jump
            // attempt.
            jump = false;
            crouch = false;
        }


    }
    IEnumerator Dash()
    {
        yield return new WaitForSeconds(.5f);
        // The effect sprite is hidden half a second after a dash starts.
        Uni_Effect.GetComponent<SpriteRenderer>().enabled = false;

        speed = 0f;
    }


}
