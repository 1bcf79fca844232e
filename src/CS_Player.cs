/*
 * Moves the bird from input and keeps it inside the camera view. It publishes the bird's position
 * through static fields that worms, the nest and the click manager read. The input callbacks only
 * store values or set flags, and Update applies movement each frame and turns the sprite toward
 * the horizontal direction.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class CS_Player : MonoBehaviour
{
    private PlayerControls controls;

    public Rigidbody2D rb;

    public float moveSpeed = 5f;

    Vector2 movement;
    
    private bool facingRight = true;
    private float hmove;
    private float vmove;
    private int leftright;
    /// <summary>
    /// Written in Move every frame; other scripts read these rather than this transform.
    /// </summary>
    public static float gBirdxpos;
    public static float gBirdypos;
    public GameObject poop;
    private AudioSource audio1;

    private void Awake() 
    {
        controls= new PlayerControls();
    }
    // Start is called before the first frame update
    void Start()
    {
        AudioSource[] aSources;
        aSources=gameObject.GetComponents<AudioSource>();
        audio1=aSources[0];
    }
    private void OnDrop(InputValue value)
    {
        // Raises the shared drop flag, which a carried worm consumes.
        CS_startGameACC.gDrop=1;
        audio1.Play();
    }
    private void OnPoop(InputValue value)
    {
        // A dropping can only be spawned while one is stored; delivered worms add them.
        if (CS_startGameACC.gCurrentPoop>0)
        {
            Instantiate(poop, new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation);
            audio1.Play();
            CS_startGameACC.gCurrentPoop=CS_startGameACC.gCurrentPoop-1;
        }

    }
    void OnMove(InputValue value)
    {
        Vector2 v = value.Get<Vector2>();
        hmove = v.x;
        vmove = v.y;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Normalizing keeps diagonal speed equal to straight speed; a zero vector stays zero, so
        // the bird stops.
        Vector2 movementInput = new Vector2(hmove, vmove).normalized;
        Move(movementInput);

        if (hmove > 0 && !facingRight)
        {
            Flip();
        }
        else if (hmove < 0 && facingRight)
        {
            Flip();
        }

        
    }

    void Move(Vector2 direction)
    {
        Vector2 minBounds = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        Vector2 maxBounds = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

        // Pulling each x edge in by 0.225 keeps the sprite from sliding off screen sideways; y
        // uses the full view.
        maxBounds.x = maxBounds.x-0.225f;
        minBounds.x = minBounds.x+0.225f;

        //get new clamped position
        Vector2 pos = transform.position;
        // At moveSpeed 5 and a 0.02 s frame, full input moves the bird 0.1 units.
        pos = pos + direction * moveSpeed * Time.deltaTime;
        pos.x = Mathf.Clamp(pos.x, minBounds.x, maxBounds.x);
        pos.y = Mathf.Clamp(pos.y, minBounds.y, maxBounds.y);
        gBirdxpos=pos.x;
        gBirdypos=pos.y;

        //set the position
        transform.position = pos;

    }

    void Flip()
    {
        facingRight = !facingRight;
        Vector3 scaler = transform.localScale;
        // Negating x mirrors the sprite: a scale of 1 becomes -1, so leftright becomes -1. A scale
        // other than ±1 leaves leftright unchanged.
        scaler.x *= -1;
        if (scaler.x==1)
        {
            leftright=1;
        }
        if (scaler.x==-1)
        {
            leftright=-1;
        }
        transform.localScale = scaler;
    }

    
}
