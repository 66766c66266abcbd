/// <summary>
/// Components for a 2D side-scroller: a persistent audio singleton, a camera that follows the
/// player, an enemy that chases the player, menu and scene navigation, volume sliders, a pause and
/// mask menu, player movement and a looping parallax background. PlayerMenu stores the chosen mask
/// number in playerMask, and Movement reads it every frame to pick which mask object is shown and
/// which ability applies: 1 gives a double jump, 2 doubles ground speed but blocks jumping, and 3
/// enables a dash. Movement plays step and jump sounds through AudioManager.Instance. Enemyvision's
/// trigger turns EnemyAI's chasing on and off through SetVision. MainMenu, PlayerMenu and Movement
/// all write the shared Time.timeScale, which is 0 while a menu is open and 1 during play.
/// </summary>
public class AudioManager : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private UnityEngine.AudioSource sfxSource;
    [UnityEngine.Header("------ Audio Clips ------")]
    public UnityEngine.AudioClip jump;
    public UnityEngine.AudioClip step;
    /// <summary>
    /// Set by the first AudioManager to wake, and kept across scene loads. Movement calls through
    /// it with no null check, so an AudioManager must already be loaded before the player moves or
    /// jumps.
    /// </summary>
    public static AudioManager Instance { get; private set; }
    private void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
    }
    private void Awake()
    {
        // A second copy, such as the one in a reloaded scene, destroys its whole GameObject and
        // returns before assigning Instance, so Instance keeps pointing at the original object.
        if (AudioManager.Instance != null && AudioManager.Instance != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        AudioManager.Instance = this;
        // Without this, RestartLevel's scene reload would destroy the singleton along with the
        // rest of the scene.
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
    }
    public void PlayJump()
    {
        // An unassigned clip is skipped silently rather than passed to the AudioSource.
        if (this.jump == null)
        {
            return;
        }
        // PlayOneShot layers clips on the one source, so rapid steps and jumps do not cut each
        // other off.
        this.sfxSource.PlayOneShot(this.jump);
    }
    public void PlayStep()
    {
        if (this.step == null)
        {
            return;
        }
        this.sfxSource.PlayOneShot(this.step);
    }
    public AudioManager()
    {
    }
}
public class cameracontroller : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform player;
    private void Start()
    {
    }
    private void Update()
    {
        // Only the player's x is followed. Height stays at 3 and depth at -1 whatever the player
        // does, so jumps and falls do not move the camera.
        this.transform.position = new UnityEngine.Vector3(this.player.position.x, 3f, -1f);
    }
    public cameracontroller()
    {
    }
}
public class EnemyAI : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Horizontal speed in units per second, multiplied by the x part of the unit direction to the
    /// player.
    /// </summary>
    private float movespeed = 2f;
    private UnityEngine.Rigidbody2D rb;
    private UnityEngine.Transform target;
    private UnityEngine.Vector2 moveDirection;
    private bool playerInVision;
    public UnityEngine.Animator animator;
    private void Start()
    {
        this.rb = this.GetComponent<UnityEngine.Rigidbody2D>();
        // The player is looked up once by object name. If no object is named "Player", reading
        // .transform throws here.
        this.target = UnityEngine.GameObject.Find("Player").transform;
    }
    private void Update()
    {
        this.animator.SetFloat("speed", UnityEngine.Mathf.Abs(this.rb.linearVelocity.x));
        // moveDirection is not cleared when vision is lost, so FixedUpdate keeps pushing the enemy
        // along its last direction.
        if (this.playerInVision && this.target != null)
        {
            // The direction is normalised in 2D, so height difference reduces horizontal speed.
            // For an offset of (3, 4), x is 0.6 and the speed becomes 0.6 * 2 = 1.2.
            UnityEngine.Vector2 normalized = (this.target.position - this.transform.position).normalized;
            this.moveDirection = normalized;
            // The sign of the x scale sets facing. An x of exactly 0 leaves the facing unchanged.
            if (normalized.x > 0f)
            {
                this.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
                return;
            }
            if (normalized.x < 0f)
            {
                this.transform.localScale = new UnityEngine.Vector3(-1f, 1f, 1f);
            }
        }
    }
    private void FixedUpdate()
    {
        // Unity's bool conversion on Object also treats a destroyed target as false.
        if (this.target)
        {
            // Only x is driven, so gravity still controls the vertical velocity.
            this.rb.linearVelocity = new UnityEngine.Vector2(this.moveDirection.x * this.movespeed, this.rb.linearVelocity.y);
        }
    }
    public void SetVision(bool state)
    {
        this.playerInVision = state;
    }
    public EnemyAI()
    {
    }
}
public class Enemyvision : UnityEngine.MonoBehaviour
{
    private EnemyAI EnemyAI;
    private void Awake()
    {
        // The search includes this GameObject and then its parents, so the vision trigger can sit
        // on a child of the enemy.
        this.EnemyAI = this.GetComponentInParent<EnemyAI>();
    }
    private void OnTriggerEnter2D(UnityEngine.Collider2D other)
    {
        // Only colliders tagged "Player" switch chasing on or off.
        if (other.CompareTag("Player"))
        {
            this.EnemyAI.SetVision(true);
        }
    }
    private void OnTriggerExit2D(UnityEngine.Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            this.EnemyAI.SetVision(false);
        }
    }
    public Enemyvision()
    {
    }
}
public class MainMenu : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject optionsPanel;
    /// <summary>
    /// Toggles the Options scene: the first call loads it on top of the current scene, and the next
    /// call unloads it.
    /// </summary>
    public void OptionsMenu()
    {
        if (!UnityEngine.SceneManagement.SceneManager.GetSceneByName("Options").isLoaded)
        {
            // Additive mode keeps the calling scene loaded underneath, so closing Options returns
            // to it without a reload.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Options", UnityEngine.SceneManagement.LoadSceneMode.Additive);
            return;
        }
        if (UnityEngine.SceneManagement.SceneManager.GetSceneByName("Options").isLoaded)
        {
            UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("Options");
        }
    }
    public void CreditsMenu()
    {
        // Scenes here are chosen by build index: 0 is the main menu, 1 the game and 3 the credits.
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(3);
    }
    public void PlayGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
        // timeScale is reset because the pause, mask and main menus leave it at 0.
        UnityEngine.Time.timeScale = 1f;
    }
    public void ExitGame()
    {
        UnityEngine.Application.Quit();
    }
    public void LoadMainMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(0);
        // The main menu runs with time frozen, and PlayGame restores it to 1.
        UnityEngine.Time.timeScale = 0f;
    }
    public MainMenu()
    {
    }
}
public class maskButton : UnityEngine.MonoBehaviour, UnityEngine.EventSystems.IPointerEnterHandler, UnityEngine.EventSystems.IEventSystemHandler, UnityEngine.EventSystems.IPointerExitHandler
{
    private UnityEngine.UI.Image maskImage;
    private void Start()
    {
        this.maskImage = this.GetComponent<UnityEngine.UI.Image>();
    }
    public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Enlarges the Image's own object by 20% while the pointer is over it, and OnPointerExit
        // restores scale 1.
        this.maskImage.transform.localScale = new UnityEngine.Vector3(1.2f, 1.2f, 1f);
    }
    public void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        this.maskImage.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
    }
    public maskButton()
    {
    }
}
public class OptionsMenu : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private UnityEngine.Audio.AudioMixer musicMixer;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Slider musicSlider;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Slider sfxSlider;
    private float musicVolume;
    private float sfxVolume;
    public void SetMusicVolume()
    {
        // The slider value is written as-is to the exposed mixer parameter "Music", so the
        // slider's range must use that parameter's units.
        this.musicMixer.SetFloat("Music", this.musicSlider.value);
    }
    public void SetSFXVolume()
    {
        // Sound effects use the same mixer under the exposed parameter "SFX".
        this.musicMixer.SetFloat("SFX", this.sfxSlider.value);
    }
    public OptionsMenu()
    {
    }
}
public class PlayerMenu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Read every frame by Movement. 0 means no mask, and 1 to 3 select a mask and its ability.
    /// </summary>
    public int playerMask;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject pauseMenu;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject maskMenu;
    private UnityEngine.InputSystem.InputAction mainMenuAction;
    private UnityEngine.InputSystem.InputAction maskMenuAction;
    public void SetMask(int maskNum)
    {
        // Choosing a mask also closes the mask menu and unfreezes time, which the E key had set to
        // 0.
        UnityEngine.Time.timeScale = 1f;
        this.maskMenu.SetActive(false);
        this.playerMask = maskNum;
        UnityEngine.Debug.Log("Mask " + maskNum);
    }
    private void Start()
    {
        // Both actions are built in code, bound to Escape and E, and must be enabled before they
        // report presses. OnDestroy disposes them.
        this.mainMenuAction = new UnityEngine.InputSystem.InputAction("MainMenu", UnityEngine.InputSystem.InputActionType.Button, "/Keyboard/escape");
        this.mainMenuAction.Enable();
        this.maskMenuAction = new UnityEngine.InputSystem.InputAction("MainMenu", UnityEngine.InputSystem.InputActionType.Button, "/Keyboard/e");
        this.maskMenuAction.Enable();
        // Both panels start hidden whatever their state in the scene.
        this.pauseMenu.SetActive(false);
        this.maskMenu.SetActive(false);
    }
    private void OnDestroy()
    {
        this.mainMenuAction.Dispose();
        this.maskMenuAction.Dispose();
    }
    private void Update()
    {
        // The keys are ignored in build index 0, the main menu.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 0)
        {
            // E toggles the mask menu only while the pause menu is closed, and Escape checks the
            // reverse, so at most one panel is open. If both keys are pressed in one frame, E
            // opens the mask menu first and the Escape check then fails.
            if (this.maskMenuAction.WasPerformedThisFrame() && !this.pauseMenu.activeInHierarchy)
            {
                if (!this.maskMenu.activeInHierarchy)
                {
                    this.maskMenu.SetActive(true);
                    UnityEngine.Time.timeScale = 0f;
                }
                else if (this.maskMenu.activeInHierarchy)
                {
                    this.maskMenu.SetActive(false);
                    UnityEngine.Time.timeScale = 1f;
                }
            }
            if (this.mainMenuAction.WasPerformedThisFrame() && !this.maskMenu.activeInHierarchy)
            {
                if (!this.pauseMenu.activeInHierarchy)
                {
                    this.pauseMenu.SetActive(true);
                    UnityEngine.Time.timeScale = 0f;
                }
                else if (this.pauseMenu.activeInHierarchy)
                {
                    this.pauseMenu.SetActive(false);
                    // Closing the pause menu also unloads an Options scene opened from it, so it
                    // is not left on screen during play.
                    if (UnityEngine.SceneManagement.SceneManager.GetSceneByName("Options").isLoaded)
                    {
                        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("Options");
                    }
                    UnityEngine.Time.timeScale = 1f;
                }
            }
        }
    }
    public PlayerMenu()
    {
    }
}
[UnityEngine.RequireComponent(typeof(UnityEngine.Rigidbody2D))]
public class Movement : UnityEngine.MonoBehaviour
{
    [UnityEngine.Header("References")]
    private UnityEngine.Rigidbody2D m_rb2d;
    /// <summary>
    /// Set by a jump and cleared by any collision. FixedUpdate treats the player as grounded
    /// whenever it is false.
    /// </summary>
    public bool isJumping;
    private float moveX;
    [UnityEngine.Header("Movement settings")]
    [UnityEngine.Range(1f, 50f)]
    [UnityEngine.SerializeField]
    private float m_moveSpeed = 7f;
    private float m_velocity;
    [UnityEngine.Header("Jump settings")]
    [UnityEngine.SerializeField]
    private float _jumpVelocity = 6f;
    private PlayerMenu playerMenuScript;
    [UnityEngine.SerializeField]
    private float _jumpBufferTime = 0.1f;
    /// <summary>
    /// A time far in the past, so no buffered jump exists at start or after one is consumed.
    /// </summary>
    private float _lastJumpPressedTime = -999f;
    private float stepTimer;
    [UnityEngine.Header("Acceleration")]
    [UnityEngine.SerializeField]
    private float acceleration = 90f;
    [UnityEngine.SerializeField]
    private float deceleration = 120f;
    [UnityEngine.SerializeField]
    private float airAcceleration = 40f;
    [UnityEngine.SerializeField]
    private float airDeceleration = 30f;
    [UnityEngine.Header("Dash Settings")]
    [UnityEngine.SerializeField]
    private float dashSpeed = 20f;
    [UnityEngine.SerializeField]
    private float dashTime = 0.15f;
    [UnityEngine.SerializeField]
    private float dashCooldown = 0.5f;
    private bool canDash = true;
    private bool isDashing;
    private UnityEngine.InputSystem.InputAction m_moveAction;
    private UnityEngine.InputSystem.InputAction m_jumpAction;
    public UnityEngine.Animator animator;
    private UnityEngine.InputSystem.InputAction m_dashAction;
    [UnityEngine.Header("Masks for animations")]
    public UnityEngine.GameObject kiwimask;
    public UnityEngine.GameObject sqirelmask;
    public UnityEngine.GameObject bunnymask;
    public UnityEngine.Vector2 GetVelocity()
    {
        return this.m_rb2d.linearVelocity;
    }
    private void Start()
    {
        // PlayerMenu must be on the same GameObject. Update and FixedUpdate read its playerMask
        // without a null check.
        this.playerMenuScript = this.GetComponent<PlayerMenu>();
        this.m_rb2d = this.GetComponent<UnityEngine.Rigidbody2D>();
        // Actions are looked up by name in the project-wide action asset, so the names must match
        // exactly, including the lowercase "dash".
        this.m_moveAction = UnityEngine.InputSystem.InputSystem.actions.FindAction("Move", false);
        this.m_jumpAction = UnityEngine.InputSystem.InputSystem.actions.FindAction("Jump", false);
        this.m_dashAction = UnityEngine.InputSystem.InputSystem.actions.FindAction("dash", false);
    }
    private bool isFacingRight = true;
    private void Update()
    {
        // Mask 2 shows the kiwi, 3 the sqirelmask and 1 the bunny. Any other nonzero value hides
        // all three, while 0 leaves them as they are.
        if (this.playerMenuScript.playerMask == 2)
        {
            this.kiwimask.SetActive(true);
            this.sqirelmask.SetActive(false);
            this.bunnymask.SetActive(false);
        }
        else
        {
            if (this.playerMenuScript.playerMask == 3)
            {
                this.sqirelmask.SetActive(true);
                this.kiwimask.SetActive(false);
                this.bunnymask.SetActive(false);
            }
            else
            {
                if (this.playerMenuScript.playerMask == 1)
                {
                    this.bunnymask.SetActive(true);
                    this.kiwimask.SetActive(false);
                    this.sqirelmask.SetActive(false);
                }
                else
                {
                    if (this.playerMenuScript.playerMask != 0)
                    {
                        this.kiwimask.SetActive(false);
                        this.sqirelmask.SetActive(false);
                        this.bunnymask.SetActive(false);
                    }
                }
            }
        }
        // Only the horizontal part of the Move input is used.
        this.moveX = this.m_moveAction.ReadValue<UnityEngine.Vector2>().x;
        this.flip();
        this.animator.SetFloat("speed", UnityEngine.Mathf.Abs(this.m_rb2d.linearVelocity.x));
        if (this.m_jumpAction.WasPerformedThisFrame())
        {
            // The press is timestamped here because WasPerformedThisFrame is per rendered frame.
            // FixedUpdate, which may run zero or several times per frame, consumes the timestamp.
            this._lastJumpPressedTime = UnityEngine.Time.time;
            // Mask 2 cannot jump, so its jump animation flag is not set.
            if (this.playerMenuScript.playerMask != 2)
            {
                this.animator.SetBool("is Jumping", true);
            }
        }
        // Only mask 3 dashes. The coroutine itself ignores presses during the dash and its
        // cooldown.
        if (this.m_dashAction.WasPerformedThisFrame() && this.playerMenuScript.playerMask == 3)
        {
            this.StartCoroutine(this.dash());
        }
    }
    /// <summary>
    /// Jumps left for mask 1 before landing. It is reset to 2 on any collision.
    /// </summary>
    public int double_jump_amount = 2;
    private void FixedUpdate()
    {
        float speedMultiplier = 1f;
        if (this.isDashing)
        {
            // During a dash the coroutine owns the velocity, so movement, jumps and the fall check
            // are all skipped.
            return;
        }
        bool isGrounded = !this.isJumping;
        if (this.playerMenuScript.playerMask == 2 && isGrounded)
        {
            // Mask 2 doubles ground speed only. With full input, 1 * 7 * 2 gives a target of 14.
            speedMultiplier = 2f;
        }
        float targetSpeed = this.moveX * this.m_moveSpeed * speedMultiplier;
        // The rate is chosen by ground or air and by whether any input is held. On the ground at a
        // 0.02 s fixed step, acceleration moves velocity 90 * 0.02 = 1.8 per step, so reaching 7
        // from rest takes 4 steps.
        float accelerationRate = isGrounded ? ((UnityEngine.Mathf.Abs(targetSpeed) > 0.01f) ? this.acceleration : this.deceleration) : ((UnityEngine.Mathf.Abs(targetSpeed) > 0.01f) ? this.airAcceleration : this.airDeceleration);
        float velocityX = UnityEngine.Mathf.MoveTowards(this.m_rb2d.linearVelocity.x, targetSpeed, accelerationRate * UnityEngine.Time.fixedDeltaTime);
        this.m_rb2d.linearVelocity = new UnityEngine.Vector2(velocityX, this.m_rb2d.linearVelocity.y);
        if (this.moveX != 0f)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step. While input is held, a
            // step sound plays every 0.5 s, in the air too.
            this.stepTimer -= UnityEngine.Time.deltaTime;
            if (this.stepTimer <= 0f)
            {
                AudioManager.Instance.PlayStep();
                this.stepTimer = 0.5f;
            }
        }
        // The mask 1 jump ignores grounding, so it allows up to two jumps between landings.
        // Clearing the timestamp stops the ground jump below from also firing in the same step.
        if (this.playerMenuScript.playerMask == 1 && this.double_jump_amount >= 1 && UnityEngine.Time.time - this._lastJumpPressedTime <= this._jumpBufferTime)
        {
            AudioManager.Instance.PlayJump();
            this.isJumping = true;
            this.m_rb2d.linearVelocity = new UnityEngine.Vector2(this.m_rb2d.linearVelocity.x, this._jumpVelocity);
            this.double_jump_amount--;
            this._lastJumpPressedTime = -999f;
        }
        // The ground jump applies to every mask except 2. It replaces vertical velocity with
        // _jumpVelocity rather than adding to it.
        if (UnityEngine.Time.time - this._lastJumpPressedTime <= this._jumpBufferTime && isGrounded && this.playerMenuScript.playerMask != 2)
        {
            AudioManager.Instance.PlayJump();
            this.isJumping = true;
            this.m_rb2d.linearVelocity = new UnityEngine.Vector2(this.m_rb2d.linearVelocity.x, this._jumpVelocity);
            this._lastJumpPressedTime = -999f;
        }
        // Falling below y = -10 counts as death and reloads the level.
        if (this.m_rb2d.transform.position.y <= -10f)
        {
            UnityEngine.Debug.Log("DEAD");
            this.RestartLevel();
        }
    }
    private void RestartLevel()
    {
        // Reloads the current scene by name. The AudioManager survives the reload.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
    private void OnCollisionEnter2D(UnityEngine.Collision2D collision)
    {
        // Touching an Enemy reloads the level, and the resets below still run on this object.
        if (collision.gameObject.tag == "Enemy")
        {
            this.RestartLevel();
        }
        // Any collision counts as landing, including walls and ceilings, so touching one in the
        // air restores both jumps.
        this.isJumping = false;
        this.double_jump_amount = 2;
        this.animator.SetBool("is Jumping", false);
    }
    private System.Collections.IEnumerator dash()
    {
        if (!this.canDash)
        {
            yield break;
        }
        this.canDash = false;
        this.isDashing = true;
        // Update shows the sqirelmask again on the next frame while mask 3 is selected, so it is
        // hidden only briefly.
        this.sqirelmask.SetActive(false);
        this.animator.SetBool("is dashing", true);
        float originalGravity = this.m_rb2d.gravityScale;
        // With gravity at zero the dash stays level, and the original scale is restored once the
        // dash ends.
        this.m_rb2d.gravityScale = 0f;
        // Mathf.Sign returns 1 for zero or positive input and -1 for negative input. A moveX of
        // -0.5 gives a velocity of -1 * 20 = -20.
        float direction = UnityEngine.Mathf.Sign(this.moveX);
        if (direction == 0f)
        {
            direction = this.transform.localScale.x;
        }
        this.m_rb2d.linearVelocity = new UnityEngine.Vector2(direction * this.dashSpeed, 0f);
        yield return new UnityEngine.WaitForSeconds(this.dashTime);
        this.isDashing = false;
        this.m_rb2d.gravityScale = originalGravity;
        // The cooldown starts when the dash ends, so dashes are at least 0.15 + 0.5 = 0.65 s
        // apart. The dashing animation flag stays on until the cooldown ends.
        yield return new UnityEngine.WaitForSeconds(this.dashCooldown);
        this.animator.SetBool("is dashing", false);
        this.canDash = true;
    }
    private void flip()
    {
        // Flips only when the input points against the current facing. Zero input keeps the last
        // facing.
        if (this.isFacingRight && this.moveX < 0f || !this.isFacingRight && this.moveX > 0f)
        {
            this.Flipsprite();
        }
    }
    private void Flipsprite()
    {
        this.isFacingRight = !this.isFacingRight;
        UnityEngine.Vector3 localScale = this.transform.localScale;
        // Negating x keeps its magnitude, so any scale set in the editor is preserved.
        localScale.x *= -1f;
        this.transform.localScale = localScale;
    }
    public Movement()
    {
    }
}
public class simpleparalax : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private float parallaxMultiplier = 0.5f;
    [UnityEngine.SerializeField]
    private UnityEngine.Transform player;
    private UnityEngine.Rigidbody2D playerRb;
    [UnityEngine.SerializeField]
    private UnityEngine.Transform cam;
    private float startPos;
    [UnityEngine.SerializeField]
    private bool scrollLeft;
    public float movespeed;
    private UnityEngine.Vector3 lastPlayerPos;
    private float previousSpeed;
    private void Start()
    {
        this.startPos = this.transform.position.x;
        this.playerRb = this.player.GetComponent<UnityEngine.Rigidbody2D>();
        this.Setuptexture();
    }
    private float singleTextureWidth;
    /// <summary>
    /// Stores the width of one texture repeat in world units. A tiled sprite uses its drawn size;
    /// otherwise texture pixels / pixels per unit * scale, so 1024 px at 100 ppu and scale 1 gives
    /// 10.24.
    /// </summary>
    private void Setuptexture()
    {
        UnityEngine.SpriteRenderer spriteRenderer = this.GetComponent<UnityEngine.SpriteRenderer>();
        if (spriteRenderer.drawMode == UnityEngine.SpriteDrawMode.Tiled)
        {
            this.singleTextureWidth = spriteRenderer.size.x * this.transform.localScale.x;
            return;
        }
        UnityEngine.Sprite sprite = spriteRenderer.sprite;
        this.singleTextureWidth = sprite.texture.width / sprite.pixelsPerUnit * this.transform.localScale.x;
    }
    private void Scroll()
    {
        this.previousSpeed = UnityEngine.Mathf.Lerp(this.previousSpeed, this.playerRb.linearVelocity.x, 0.2f);
        // Moves the layer by the player's velocity times the multiplier for this frame.
        float deltaX = this.playerRb.linearVelocity.x * this.parallaxMultiplier * UnityEngine.Time.deltaTime;
        this.transform.position += new UnityEngine.Vector3(deltaX, 0f, 0f);
    }
    private void CheckReset()
    {
        float relativeDistance = this.cam.position.x * (1f - this.parallaxMultiplier);
        float layerOffset = this.cam.position.x * this.parallaxMultiplier;
        // CheckReset runs after Scroll and sets x outright, so each frame the layer ends at
        // startPos + cam.x * multiplier.
        this.transform.position = new UnityEngine.Vector3(this.startPos + layerOffset, this.transform.position.y, this.transform.position.z);
        // When the camera passes half a texture width beyond the layer's anchor, the anchor jumps
        // a full width to loop the image. With multiplier 0.5, width 20, startPos 0 and the camera
        // at 22, relativeDistance is 11 > 10, so startPos becomes 20.
        if (relativeDistance > this.startPos + this.singleTextureWidth / 2f)
        {
            this.startPos += this.singleTextureWidth;
            return;
        }
        if (relativeDistance < this.startPos - this.singleTextureWidth / 2f)
        {
            this.startPos -= this.singleTextureWidth;
        }
    }
    private void Update()
    {
        this.Scroll();
        this.CheckReset();
    }
    public simpleparalax()
    {
    }
}
