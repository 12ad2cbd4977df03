using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	public static PlayerHealth instance;
	public AudioClip[] ouchClips;				// Array of clips to play when the player is damaged.
	public float health = 100f;					// How much health the player has left.
	public float repeatDamagePeriod = .2f;		// How frequently the player can be damaged.
	private SpriteRenderer healthBar;			// Reference to the sprite renderer of the health bar.
	public float hurtForce = 10f;				// The force with which the player is pushed when hurt.
	public float damageAmount = 10f;			// The amount of damage to take when enemies touch the player
	
	private float lastHitTime;					// The time at which the player was last hit.
	private Vector3 healthScale;				// The local scale of the health bar initially (with full health).
	private Platformer2DUserControl playerControl;	// Reference to the PlayerControl script.
	private Animator anim;						// Reference to the Animator on the player
	private Transform Uni_Effect;
	public GameObject explosion;

	/// <summary>
	/// Undoes the death state: full health, solid colliders again, and no pending Die trigger left
	/// to fire on the next run.
	/// </summary>
	public void Reset() {
		health=100f;
		UpdateHealthBar();
		Collider2D[] colliders2D = GetComponents<Collider2D>();
		foreach (var item in colliders2D)
		{
			item.isTrigger = false;
		}
		anim.ResetTrigger("Die");
	}

	void Awake ()
	{
		// Single static reference, so the last PlayerHealth to wake is the one others reach.
		instance = this;
		// Setting up the references.
		playerControl = GetComponent<Platformer2DUserControl>();
		// Needs scene objects named lifebar and Uni_Effect; Find returns null otherwise and the
		// next access throws.
		healthBar = GameObject.Find("lifebar").GetComponent<SpriteRenderer>();
		
		anim = GetComponent<Animator> ();
		Uni_Effect = GameObject.Find ("Uni_Effect").transform;

		
		// Getting the intial scale of the healthbar (whilst the player has full health).
		healthScale = healthBar.transform.localScale;
	}

	void OnExplode()
	{
		// Create a quaternion with a random rotation in the z-axis.
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		
		// Instantiate the explosion where the player is with the random rotation.
		Instantiate(explosion, transform.position, randomRotation);
	}
	
	void OnCollisionEnter2D (Collision2D col)
	{
		//if the shield is enabled return...
		if (PlatformerCharacter2D.instance.shieldEnabled) return; 

		// If the player collides with the enemy...
		if (col.gameObject.tag == "Enemy") {
						// ... and if the time exceeds the time of the last hit plus the time between hits...
						if (Time.time > lastHitTime + repeatDamagePeriod) {
								// ... and if the player still has health...
								print ("health=" + health);
								if (health > 0f) {
										// With unicorn mode on and its effect visible, the enemy
										// is hurt instead, and lastHitTime is not updated.
										if (GameAttribute.instance.Unicorn && Uni_Effect.GetComponent<SpriteRenderer> ().enabled
												&& !col.gameObject.GetComponent<Enemy> ().dead) {
												col.gameObject.GetComponent<Enemy> ().Hurt ();
												OnExplode ();
										} else if(!col.gameObject.GetComponent<Enemy> ().dead) {
												TakeDamage (col.transform); 
												lastHitTime = Time.time; 
										}
								} else {
										// In unicorn mode, reaching zero health ends the mode
										// rather than the run, and health is refilled.
										if(GameAttribute.instance.Unicorn){
											GameAttribute.instance.Unicorn = false;
											GameAttribute.instance.setStartUnicorn("DeActivated");
											health = 100f;
											UpdateHealthBar();
											BgStyles.instance.StyleSeq.resetId();
										} 
										else {
											print ("GameAttribute.instance.buyRelife In PlayerHealth==" + PlayerPrefs.GetString ("relifePower"));
											
											if (PlayerPrefs.GetString ("relifePower").Equals ("Activated") && !GameAttribute.instance.reLifeCanceled) {
												// This toggles pause rather than forcing it, so a
												// call while already paused resumes play.
												if (Time.timeScale == 1) {
													Time.timeScale = 0;
												} else {
													Time.timeScale = 1;
												}
												GameAttribute.instance.activateRelife = true;	
											} else {
												
												
												print ("In Life 100" + GameAttribute.instance.checkForLife + "GameAttribute.instance.activateRelife" + GameAttribute.instance.activateRelife);
												// checkForLife grants one refill; clearing it here
												// lets the next depletion fall through to death.
												if (GameAttribute.instance.checkForLife && !GameAttribute.instance.reLifeCanceled) {
													print ("In Life 100");
													GameAttribute.instance.checkForLife = false;
													health = 100f;
													UpdateHealthBar ();
												} else if (!GameAttribute.instance.checkForLife || GameAttribute.instance.reLifeCanceled) {
													GameAttribute.instance.reLifeCanceled = false;
													//If the player has no health left...
													
													Collider2D[] colliders2D = GetComponents<Collider2D> ();
													foreach (var item in colliders2D) {
														item.isTrigger = true;
													}
													GameObject.Find ("Clouds").GetComponent<Animator> ().enabled = false; 
													
													// ... Set the Die parameter of the Animator.
													
													SpriteRenderer[] spriteRenderers = GetComponentsInChildren<SpriteRenderer> ();
													foreach (var renderer in spriteRenderers) {
														// Puts the dying player's sprites on the UI sorting
														// layer.
														renderer.sortingLayerName = "UI";
													}
													
													anim.SetTrigger ("Die");
												}
								}
								}

						
						}
				}
		}
	
	}

	void TakeDamage (Transform enemy)
	{
		// Create a vector that's from the enemy to the player with an upwards boost.
		Vector3 hurtVector = transform.position - enemy.position + Vector3.up * 5f;
		
		// Reduce the player's health by 10.
		health -= damageAmount;
		
		// Update what the health bar looks like.
		UpdateHealthBar();
		if (GameAttribute.instance.soundEnable) {
			// Play a random clip of the player getting hurt.
			var clip = Random.Range (0, ouchClips.Length);
			AudioSource.PlayClipAtPoint(ouchClips[clip], transform.position);
		}
	}
	
	
	/// <summary>
	/// Health is read as 0 to 100 and not clamped: at 50 the bar is half its initial width and
	/// midway from green to red.
	/// </summary>
	public void UpdateHealthBar ()
	{
		
		// Set the health bar's colour to proportion of the way between green and red based on the player's health.
		healthBar.material.color = Color.Lerp(Color.green, Color.red, 1 - health * 0.01f);
		
		// Set the scale of the health bar to be proportional to the player's health.
		healthBar.transform.localScale = new Vector3(healthScale.x * health*0.01f,1,1);
	}
}
