/*
 * Chaser that follows the character's recorded turn points. It moves at a fixed diagonal velocity,
 * and each time it climbs to the y of the next recorded position it snaps to that x and takes that
 * direction. Reset either restores position, direction and list index from this pursuer's slot in
 * the last waypoint, or places it at a 30-degree offset from the character. Its position in
 * PursuerManager's list selects that slot.
 */
using UnityEngine;

public class Pursuer : MonoBehaviour
{
    int index;
    public Transform _transform;
    Rigidbody2D _rigidbody;
    float speed;
    public bool bThirtyAngle = true;

    public float startDistance = 1.0f;
    public bool bLeftOfChar = true;
    int direction = 1; // -1 left, 1 right

    Character character;

    int currentPosListIndex;
    CharPosInfo currentCharPos;

    bool bStopped;

    bool bGetNewCharPos;

    void Start ()
    {
        // Must be listed in pursuerManager.pursuerList, because this index selects this pursuer's
        // entries in waypoint data.
        index = GameManager.instance.pursuerManager.pursuerList.IndexOf(this);
        _transform = transform;
        _rigidbody = rigidbody2D;
        character = GameManager.instance.character;
        // Speed is copied once here, so later changes to character.speed do not affect this
        // pursuer's velocity.
        speed = character.speed;

        Reset();
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (!bStopped)
        {
            // Moves to the next recorded position only after the character has recorded one beyond
            // the current index; until then it keeps its current velocity.
            if (bGetNewCharPos && (currentPosListIndex + 1) < character.charPosList.Count)
            {
                currentPosListIndex++;
                currentCharPos = character.charPosList[currentPosListIndex];
                bGetNewCharPos = false;
            }

            if (!bGetNewCharPos)
            {
                // The turn test uses height only. Velocity always has a positive y part, so
                // reaching the recorded y means the pursuer has reached that turn.
                if (_transform.position.y >= currentCharPos.pos.y)
                {
                    ChangeDirection(currentCharPos.direction);
                    // Snapping x to the recorded point removes drift, so the pursuer's path
                    // matches the character's at every turn.
                    _transform.position = new Vector3(currentCharPos.pos.x, _transform.position.y, 0);
                    bGetNewCharPos = true;
                }
            }
        }
    }

    void InitPos()
    {
        // Offset at 30 degrees. With startDistance 1, x = cos 30° ≈ 0.866 and y = 0.5; on the left
        // side x becomes -0.866. The pursuer always starts 0.5 below the character.
        const float piSixth = Mathf.PI / 6f;
        
        float x = Mathf.Cos(piSixth) * startDistance;
        float y = Mathf.Sin(piSixth) * startDistance;

        if (bLeftOfChar)
        {
            x *= -1f;
            direction = -1;
        }
        else
        {
            direction = 1;
        }

        float pursuerY = character._transform.position.y - y;
        float pursuerX = character._transform.position.x + x;

        transform.position = new Vector3(pursuerX, pursuerY, 0);
    }

    public void Reset()
    {
        if (GameManager.instance.waypointManager.DoesHaveWaypoints())
        {
            Waypoint waypoint = GameManager.instance.waypointManager.GetLastWaypoint();
            // Restores this pursuer's saved position, direction and turn-list index from the last
            // waypoint, using its list index.
            _transform.position = waypoint.pursuerPosList[index].pos;
            direction = waypoint.pursuerPosList[index].direction;
            ChangeDirection(direction);
            currentPosListIndex = waypoint.pursuerCharPosIndexList[index];
            currentCharPos = character.charPosList[currentPosListIndex];
        }
        else
        {
            InitPos();
            // direction marks the starting side (-1 for left), so negating it sends the pursuer
            // toward the character's side.
            ChangeDirection(-direction);
            // Before the first turn point: Update takes it once the character has recorded it.
            currentPosListIndex = -1;
        }

        // True only on a fresh start, so Update takes element 0 once it exists; after a waypoint
        // restore, the stored index is used as is.
        bGetNewCharPos = currentPosListIndex < 0;
        bStopped = false;
    }

    public void Stop()
    {
        _rigidbody.velocity = Vector3.zero;
        bStopped = true;
    }

    public CharPosInfo GetPosInfo()
    {
        return new CharPosInfo(_transform.position, direction);
    }

    void ChangeDirection(int newDir)
    {
        direction = newDir;

        // ROTATE -->>
        if (direction > 0)
        {
            // Turning 180 degrees about y mirrors the object for rightward motion; leftward uses
            // no rotation.
            _transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            _transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (bThirtyAngle)
            _rigidbody.velocity = new Vector3(0.866f * direction * speed, 0.5f * speed, 0);
        else
            _rigidbody.velocity = new Vector3(0.89443f * direction * speed, 0.44721f * speed, 0);
        // <<--ROTATE
    }

    public int GetCharPosIndex()
    {
        return currentPosListIndex;
    }
}
