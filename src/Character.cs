using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Moves the character by setting the rigidbody velocity directly. Direction is a sign of +1 or -1
/// that flips on each tap.
/// </summary>
public class Character : MonoBehaviour {
	public bool m_debugTurnerOn;
	// Character settings
	public bool bThirtyAngle = true;		// Check 'true' if using 30-degree tiles. 'False' if using 45-degree tiles
	public float DEFAULT_SPEED = 3.5f;		// speed scrolling when you first start
	public float speed = 2.0f;				// moving speed
	public float speedboost = 1.0f;
	public float acceleration = 2.0f;
	public float maxSpeed = 6.0f;
	
	// Turn settings
	public float stepInterval = 1.0f;

	// Direction settings
	public int startDir = 1;				// start game direction, sprite direction
	public int direction = 1;				// direction var when char turns
	public List<CharPosInfo> charPosList = new List<CharPosInfo>();

	public Sprite m_transitionSprite;
	public List<Sprite> m_charSpriteList;
	public GameObject m_footstepObject;
	public GameObject m_deathObject;
	public GameObject m_speedObject;

	// Position vars
	public float startingY;
	public Vector3 startingPos;
	public Transform _transform;
	public GameObject _collider;
	public CharSideCollider sideCollider1;
	public CharSideCollider sideCollider2;

	// Sprite vars
	public SpriteRenderer sprite;
	public SpriteRenderer shadow;

	// Utility vars
	public int sideCollisionCount;
	private float prevStepTime;
	
	// Technical vars
	private Animator animator;
	private Animator shadowAnimator;
	private float startSize;
	private int scaleFactor = 0;
	private Rigidbody2D _rigidbody;

	public bool m_isDying;

	void Awake() {
		// Set pos
		transform.position = GameManager.instance.startMarker.transform.position;
		_transform = transform;

		// Get animator
		animator = sprite.GetComponent<Animator>();
		if(shadow != null) {
			shadowAnimator = shadow.GetComponent<Animator>();
		}
		
		// Get collider
		_collider = GetComponentInChildren<PolygonCollider2D>().gameObject;

		// This uses the rigidbody2D shortcut property from older Unity versions.
		_rigidbody = rigidbody2D;

		// Prepare vars
		startingY = _transform.position.y;
		// Only the x scale is sampled and then applied to both axes in Resize.
		startSize = _transform.localScale.x;

		// Set sprite rotation
		sprite.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

		prevStepTime = Time.time;       // prepared audio step footstep time.

		// Play start
		direction = startDir;
		// This flip also adds a score and reverses startDir. That is why Reset and revive set the
		// direction before calling it.
		ChangeDirection();
	}


	// Use this for initialization
	void Start () {
		startingPos = GameManager.instance.startMarker.transform.position;
	}
	
	public void ParticleBurst() {
		m_speedObject.particleSystem.Play();
	}
	public void ParticleBurstStop(){
		m_speedObject.particleSystem.Stop();
		m_speedObject.particleSystem.Clear();
	}

	public void AddSideCollision() {
		sideCollisionCount++;
	}
	
	public void Resize() {
		int maxScaleFactor = 5;		//Resizes sprite to smaller. Max 5 times
		scaleFactor++;
		if(scaleFactor > maxScaleFactor)
			scaleFactor = 0;

		// Each step shrinks the sprite by 0.1. Counting 1 to 5 then wrapping gives a size from
		// startSize down to startSize minus 0.5, then back to full size.
		_transform.localScale = new Vector3(startSize -(scaleFactor*0.1f), startSize -(scaleFactor*0.1f), 1.0f);
	}
	
	
	public Waypoint GetWaypointInfo(Vector3 position) {
		// The score is stored minus one because ChangeDirection adds a point again when resuming
		// from this waypoint.
		return new Waypoint(position, direction, charPosList, GameManager.instance.m_turnsScore-1, Singleton<DynamicLevelManager>.Instance.m_curFullChunkIndex);
	}
	public Waypoint GetWaypointInfo(){
		return new Waypoint(_transform.position, direction, charPosList, GameManager.instance.m_turnsScore-1, Singleton<DynamicLevelManager>.Instance.m_curFullChunkIndex);
	}
	
	public void ChangeSpeed(float value) {
		speed = value;
		if(bThirtyAngle)
			_rigidbody.velocity = new Vector3(0.866f * direction * speed, 0.5f * speed, 0);
		else	//45-deg
			_rigidbody.velocity = new Vector3(0.89443f * direction * speed, 0.44721f * speed, 0);
	}
	
	public int ChangeDirection() {
		// In the tutorial, a tap also moves the tutorial state forward. Steps 1 and 4 return 0 and
		// do not turn or score. Other steps fall through to a normal turn.
		if (GameManager.instance.m_isTutorial) {
				Time.timeScale = 1.0f;
				switch (GameManager.instance.m_tutorialStep) {
				case 0:
						GameManager.instance.m_tutorialStep = 1;
						break;
				case 1: // Tap to switch directions step.
						return 0; //We are paused in this step, so no need to change direction.
				case 3:
						GameManager.instance.m_tutorialStep = 4;
						GameManager.instance.TriggerTutorial (4);
						break;
				case 4: // Meet 6 star boxes step.
						return 0; //We are paused in this step, so no need to change direction.
				case 5:
						GameManager.instance.m_tutorialStep = 6;
						GameManager.instance.TriggerTutorial (6);
						break;
				}
			}
        

        // A tap after death does nothing, so the score and direction freeze.
        if (GameManager.instance.bGameOver)
                return 0;

		direction *= -1;
        if (direction > 0) {
                // The art faces left, so a y-rotation of 180 mirrors it for moving right.
                sprite.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        } else {
                sprite.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }



		if(bThirtyAngle)
			_rigidbody.velocity = new Vector3(0.866f * direction * speed, 0.5f * speed, 0);
		else	//45-deg
			_rigidbody.velocity = new Vector3(0.89443f * direction * speed, 0.44721f * speed, 0);
		

		charPosList.Add(new CharPosInfo(_transform.position, direction));

		// Every successful turn is one point.
		GameManager.instance.AddScore();
		return direction;
    }
	
	public int GetDirection() {
		return direction;
	}
	
	public void PlayRunningAnimation(){
		animator.StopPlayback();
		animator.Play("Run");
		if(shadowAnimator!=null)
			shadowAnimator.Play("Char2Shadow");
	}
	
	
	// Tasks done before game finishes
	public void GameWinTasks() {
		Stop();
		animator.Play("Win");
	}
	
	
	public void Kill() {
		_collider.SetActive(false);     
		StartCoroutine(WaitThenStop());

		if(shadowAnimator!=null)
			shadowAnimator.Play("Char2ShadowStill");
	}

	IEnumerator WaitThenStop() {
		// The short delay lets the collision frame play out before the body stops.
		yield return new WaitForSeconds(.095f);
		Stop();
		// Fewer than two side hits count as a side-on crash, which picks the side death animation.
		if(sideCollisionCount < 2)
			animator.Play("DeathSide");
		else
			animator.Play("Death");
	}
	
	public void Stop(){
		_rigidbody.velocity = Vector3.zero;
	}
	
	public void Play() {
		if(bThirtyAngle)
			_rigidbody.velocity = new Vector3(0.866f * direction * speed, 0.5f * speed, 0);
		else	//45-deg
			_rigidbody.velocity = new Vector3(0.89443f * direction * speed, 0.44721f * speed, 0);
	}
	
	public void Reset() {
		// Load checkpoint stuffs. Check if gameobject has Waypoints for safety
		if(GameManager.instance.waypointManager.DoesHaveWaypoints()) {
			Waypoint checkpoint = GameManager.instance.waypointManager.GetLastWaypoint();
			_transform.position = checkpoint.pos;
			// The stored direction is inverted here because ChangeDirection below flips it back.
			direction = checkpoint.direction * -1;		// start the dir getting switched by ChangeDirection
			// A copy is taken so that later changes do not alter the waypoint's stored list.
			charPosList = new List<CharPosInfo>(checkpoint.charPosList);
			GameManager.instance.m_turnsScore = checkpoint.m_score;
		}
		else {		// Character hasnt accomplished any checkpoints. Reset to start pos
			_transform.position = startingPos;
			direction = startDir;
			charPosList.Clear();
			// The speed resets only when there is no waypoint. A checkpoint restart keeps the
			// current speed.
			speed = DEFAULT_SPEED;
		}

		sprite.color= new Color(1,1,1,1);
		_collider.SetActive(true);						// its disabled if your character has died
		prevStepTime = Time.time;
		gameObject.SetActive(true);
		sideCollider1.bHit = false;
		sideCollider2.bHit = false;
		sideCollisionCount = 0;
		ChangeDirection();
		PlayRunningAnimation();
		// ChangeDirection has just set a velocity, so Stop leaves the character still until Play
		// is called.
		Stop();

		m_isDying = false;
	}

	public void ChangeSprite(int index){
		// An index past the end is clamped to the last sprite. A negative index or an empty list
		// still throws.
		if(index > m_charSpriteList.Count-1)
			index = m_charSpriteList.Count-1;

		m_transitionSprite = null;
		sprite.sprite = m_charSpriteList[index];
	}

	public void PlayDeathParticle(){
		m_deathObject.particleSystem.Play();
	}

	// Transition sprite
	IEnumerator RestartParticleSystem(){
		yield return new WaitForSeconds(.25f);
	}
	
	//For revive: this will set position/dir to lastcheckpoint
	public void ResetToCheckpoint() {
			// Each revive uses up one of revivesLeft. With no checkpoint or no revives left, the
			// run restarts from the start.
			if(GameManager.instance.checkpointManager.HasCheckpoint() && GameManager.instance.revivesLeft > 0) {
					_transform.position = GameManager.instance.checkpointManager.lastPos;
					// The direction here is not inverted first, unlike Reset, so the following
					// ChangeDirection leaves the character facing the opposite of the stored
					// lastDir.
					direction = GameManager.instance.checkpointManager.lastDir;
					GameManager.instance.reviveCount++;
					GameManager.instance.revivesLeft--;
			}
			else {
					_transform.position = startingPos;
					direction = startDir;
					charPosList.Clear();
			}

			_collider.SetActive(true);
			sideCollider1.bHit = false;
			sideCollider2.bHit = false;
			prevStepTime = Time.time;
			gameObject.SetActive(true);
			sideCollisionCount = 0;
			ChangeDirection();
			PlayRunningAnimation();
	}
}
