/*
 * Moves the player's CharacterController from input callbacks. getMove, getLook and getJump write
 * the shared moveVector, angDelta and vertVel, and Update applies gravity, turning and movement
 * from them each frame while not paused. Start pauses the player, and the startGame coroutine
 * unpauses it only after a 4-second countdown. The control scheme copied from SceneManager at each
 * game start, "Cat" or "Classic", decides which move and look inputs take effect.
 */
using UnityEngine;

[System.Serializable]
public class UserControl : MonoBehaviour
{
    /// <summary>
    /// When true, Update moves nothing and jump and paw input is ignored.
    /// </summary>
    public bool paused;

    private AnimationControl cameraAnimation;
    private GUI_manager guiManager;
    private SceneManager sceneManager;
    private UserPreferences userPrefs;
    private string controlScheme;
    private GameObject cameraFlee;
    private Relationship relations;
    private Statistics stats;
    private UserSounds sounds;

    private float lookPosX;
    private PawsControl paws;

    /// <summary>
    /// Read from the owned "double_jump" item at each startGame.
    /// </summary>
    private bool doublejump;

    private CharacterController controler;
    private float xSpeed;
    private float ySpeed;
    private float rotSpeed;
    private float jumpSpeed;
    /// <summary>
    /// Jumps left in double-jump mode; Update restores it to 2 when a jump lands.
    /// </summary>
    private int jumps;

    /// <summary>
    /// Subtracted per second from vertVel while airborne. With a jump speed of 2.8, the apex comes
    /// after about 2.8 / 4.5 ≈ 0.62 s.
    /// </summary>
    public float grav;
    private Vector2 moveVector;
    private float vertVel;
    private float angDelta;
    private float prevAng;
    /// <summary>
    /// Set to .5 by a jump and back to 1 on landing; Update uses the .5 value to detect that a jump
    /// has landed.
    /// </summary>
    private float flyFactor;

    [System.NonSerialized]
    public static UserControl I;

    /// <summary>
    /// Defaults; being public, grav can be overwritten by the serialized inspector value after
    /// construction.
    /// </summary>
    public UserControl()
    {
        xSpeed = 0.8f;
        ySpeed = 1f;
        rotSpeed = 4f;
        jumpSpeed = 2.8f;
        jumps = 2;
        grav = 4.5f;
    }

    public virtual void Awake() => I = this;

    public virtual void Start()
    {
        controler = GetComponent<CharacterController>();
        cameraFlee = Camera.main.gameObject;
        paws = PawsControl.I;
        guiManager = GUI_manager.I;
        sceneManager = SceneManager.I;
        userPrefs = UserPreferences.I;
        cameraAnimation = AnimationControl.I;
        relations = Relationship.I;
        stats = Statistics.I;
        sounds = UserSounds.I;

        moveVector = Vector2.zero;
        // The player stays frozen until startGame finishes its countdown.
        setPause();
    }

    public virtual void endGame()
    {
        // In Classic mode the camera is first turned to the player's facing direction.
        if (controlScheme == "Classic")
            cameraFlee.transform.rotation = Quaternion.LookRotation(transform.forward);
        cameraAnimation.endGame();
        setPause();
    }

    public virtual System.Collections.IEnumerator startGame()
    {
        cameraAnimation.startGame();
        setPause();
        guiManager.addCountDown();
        if (sceneManager.unlimitedMode) relations.timeLock = true;
        else relations.timeLock = false;
        // Re-read at every game start, so a scheme change applies from the next game.
        controlScheme = sceneManager.controlScheme;

        relations.startGame();
        doublejump = userPrefs.hasItem("double_jump");

        flyFactor = 1;
        stats.startGame();
        // Still paused during the wait, so input during the countdown has no effect.
        yield return new WaitForSeconds(4);
        setPlay();
        sceneManager.played = true;
        // getGame must come first; its removeOther does not destroy the countdown, which is
        // removed afterwards.
        guiManager.getGame();
        guiManager.removeCountDown();
    }

    public virtual void setPause()
    {
        paused = true;
        sounds.footstepsStop();
    }

    public virtual void setPlay() => paused = false;

    public virtual void getJump()
    {
        if (!paused)
        {
            if (doublejump)
            {
                // Rising blocks another jump, so the second jump works only from the apex onward.
                // For example, jumps goes from 2 to 1 on the ground jump and to 0 on the air jump,
                // and returns to 2 on landing.
                if (jumps > 0 && !(vertVel > 0))
                {
                    sounds.jump();
                    vertVel = jumpSpeed;
                    jumps--;
                    flyFactor = .5f;
                }
            }
            else if (controler.isGrounded)
            {
                // Without double jump only a grounded jump is allowed, and the jumps counter is
                // left alone.
                sounds.jump();
                vertVel = jumpSpeed;
                flyFactor = .5f;
            }
        }
    }

    public virtual void getLeftPaw()
    {
        if (!paused)
        {
            // The sound depends on pawsReady, but the smash and the paw coroutine start
            // regardless.
            if (paws.pawsReady) sounds.paw();
            relations.smashLeft();
            StartCoroutine(paws.playLeft());
        }
    }

    public virtual void getRightPaw()
    {
        if (!paused)
        {
            if (paws.pawsReady) sounds.paw();
            relations.smashRight();
            StartCoroutine(paws.playRight());
        }
    }

    public virtual void getLook(Vector2 pos)
    {
        if (controlScheme == "Classic")
        {
            // This pair acts as the "look released" marker: the camera eases back to the player's
            // forward. Slerp clamps its factor, so Time.time*.01 moves it halfway at 50 s and
            // snaps fully from 100 s on.
            if (pos == new Vector2(100000, 100000))
            {
                cameraFlee.transform.rotation = Quaternion.Slerp(cameraFlee.transform.rotation,
                                                                 Quaternion.LookRotation(transform.forward),
                                                                 Time.time*.01f);
                angDelta = 0;
                lookPosX = 0;
            }
            else
            {
                float x = 0;
                if (pos.x != 0)
                {
                    // A zero x reuses the last non-zero x, so a held drag keeps turning.
                    lookPosX = pos.x;
                    x = pos.x;
                }
                else
                    x = lookPosX;

                cameraFlee.transform.Rotate(-pos.y, 0, 0);
                // Pitch is applied to the camera at once, while yaw goes through Update. For x = 1
                // and deltaTime = 0.02, angDelta = 0.16, which Update turns into 0.64 degrees.
                angDelta = x*Time.deltaTime*rotSpeed*2;
            }
        }
    }

    public virtual void getMove(Vector2 pos, float ang, float rad)
    {
        if (controlScheme == "Cat")
        {
            if (pos != Vector2.zero)
            {
                sounds.footsteps();
                // Dead zone: side input up to .5 walks without turning.
                if (Mathf.Abs(pos.x) <= .5f) angDelta = 0;
                else
                {
                    // This halves x and scales it by forward input: pos (0.8, 0.6) gives 0.24, cut
                    // to 0.072 in the air.
                    angDelta = (pos.x - pos.x*.5f)*Mathf.Abs(pos.y);
                    if (!controler.isGrounded) angDelta *= .3f;
                }
                // Each axis is damped by the other. The same pos gives y = 0.6*0.2 = 0.12 and x =
                // 0.8*0.4 = 0.32.
                moveVector.y = pos.y*(1 - Mathf.Abs(pos.x));
                moveVector.x = pos.x*(1 - Mathf.Abs(pos.y));
            }
            else
            {
                sounds.footstepsStop();
                angDelta = 0;
                moveVector = Vector2.zero;
            }
        }
        else if (controlScheme == "Classic")
        {
            if (pos != Vector2.zero)
            {
                sounds.footsteps();
                // Classic uses the stick as given; turning comes only from getLook.
                moveVector = pos;
            }
            else
            {
                sounds.footstepsStop();
                moveVector = Vector2.zero;
            }
        }
    }

    public virtual void Update()
    {
        if (!paused)
        {
            float time = Time.deltaTime;

            if (!controler.isGrounded)
            {
                vertVel -= grav*time;
            }
            else
            {
                // Plays the landing sound once, because flyFactor returns to 1 here.
                if (flyFactor == .5f && !(vertVel > 0))
                {
                    sounds.landing();
                    flyFactor = 1;
                    jumps = 2;
                }
            }
            if (angDelta != 0) transform.Rotate(0, angDelta*rotSpeed, 0);

            // Local move input is scaled per axis and turned into world space, with vertical
            // velocity added on y.
            Vector3 groundVelocity = transform.TransformDirection(new Vector3(moveVector.x*xSpeed, 0, moveVector.y*ySpeed));
            groundVelocity.y = groundVelocity.y + vertVel;

            // Move takes a displacement, hence the multiplication by the frame time.
            controler.Move(groundVelocity*time);
        }
    }
}
