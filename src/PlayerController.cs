/*
 * Each frame Update moves the mascot right at runSpeed, which comes from the next trampoline's
 * entry in moveParameters. When the mascot passes that trampoline, it jumps if a tap was requested
 * and otherwise switches to the ragdoll and crashes. A jump follows the trampoline's jumpCurve
 * above defaultYPosition. When the curve's time runs out the mascot dunks, earning score and
 * coins, then falls at fallVelocity and lands back into Run. Every state change goes through
 * PlayerStateManager, and every new position passes through PositionApprover. The spawner also
 * calls PickNextEjector on each new section.
 */
using System;
using UnityEngine;

// The mascot: runs right at the next trampoline's speed; at a trampoline it jumps along that trampoline's
// curve and dunks at the curve's end if the player tapped since the last one, else it crashes.
[RequireComponent(typeof(PlayerAnimationController))]
public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private PlayerMoveParameters moveParameters;
    [SerializeField]
    private Transform visualObject;
    [SerializeField]
    private Transform ragdoll;
    [SerializeField]
    private PlayerShadow shadow;
    [SerializeField]
    private PlayerCharacterSkin skin;

    private ActionObjectsController actionObjectsController;
    private CoinsManager coinsManager;
    private DunkMessagesManager dunkMessagesManager;
    private SessionInfo sessionInfo;
    private PositionApprover positionApprover;
    private PlayerStateManager stateManager;
    private PlayerCrash playerCrash;
    private PlayerTransform playerTransform;
    private RagdollCustomizer ragdollCustomizer;
    private Vector3 startPosition;
    private EjectorActionObject nextEjector;
    /// <summary>
    /// The x of the last trampoline passed, given to GetNextEjector so that it looks beyond it.
    /// </summary>
    private float lastEjectorX;
    private float runSpeed;
    private AnimationCurveScaled jumpCurve;
    private float jumpTime;
    private bool jumpRequested;

    public void Init(ActionObjectsController actionObjectsController, Action onPlayerCrash, CoinsManager coinsManager,
        DunkMessagesManager dunkMessagesManager, SessionInfo sessionInfo, PositionApprover positionApprover)
    {
        this.actionObjectsController = actionObjectsController;
        this.coinsManager = coinsManager;
        this.dunkMessagesManager = dunkMessagesManager;
        this.sessionInfo = sessionInfo;
        this.positionApprover = positionApprover;
        stateManager = new PlayerStateManager();
        playerCrash = new PlayerCrash(onPlayerCrash);
        playerTransform = new PlayerTransform(visualObject);
        shadow.Init(playerTransform);
        ragdollCustomizer = new RagdollCustomizer(ragdoll);
        startPosition = transform.position;
        // Writes the start height into the shared parameters object, so jump heights and the fall
        // floor are measured from where the mascot first stands.
        moveParameters.defaultYPosition = startPosition.y;
        RefreshSkin();
    }

    void OnDestroy()
    {
        playerCrash.Dispose();
    }

    /// <summary>0 on the ground, rising to 1 through a jump, 1 while dunking.</summary>
    public float GetDunkFactor()
    {
        if (stateManager.State == PlayerState.Jump)
        {
            // Example: with a 0.8 s curve and 0.4 s into the jump, the result is 0.5.
            return Mathf.Clamp01(jumpTime / jumpCurve.Duration);
        }
        return stateManager.State == PlayerState.Dunk ? 1 : 0;
    }

    public PlayerState GetState()
    {
        return stateManager.State;
    }

    public Action GetOnNewSectionEnterCallback()
    {
        return PickNextEjector;
    }

    public Transform GetVisualObjectTransform()
    {
        return visualObject;
    }

    public void RequestJump()
    {
        // Taps while idle or crashed are dropped, so they can't carry a jump into the next start
        // or continue.
        if (stateManager.State != PlayerState.Idle && stateManager.State != PlayerState.RagDoll)
        {
            jumpRequested = true;
        }
    }

    public void StartGame()
    {
        stateManager.Execute(PlayerCommand.Start);
        PickNextEjector();
    }

    public void OnContinue()
    {
        ShowRagdoll(false);
        jumpRequested = false;
        // After a crash the height can be anything, so the run resumes at ground level. The x is
        // kept.
        transform.position = transform.position.ChangeY(moveParameters.defaultYPosition);
        stateManager.Execute(PlayerCommand.Continue);
        PickNextEjector();
    }

    public void Restart()
    {
        ShowRagdoll(false);
        transform.position = startPosition;
        jumpRequested = false;
        // float.MinValue lets the first trampoline found be any trampoline in the level.
        lastEjectorX = float.MinValue;
        nextEjector = null;
        stateManager.Execute(PlayerCommand.Restart);
    }

    /// <summary>Paints the selected mascot (it may change in the store).</summary>
    public void RefreshSkin()
    {
        skin.Init(PlayerPrefsAdapter.SelectedCharacter);
    }

    void Update()
    {
        PlayerState state = stateManager.State;
        // Idle and RagDoll get no movement here.
        if (state == PlayerState.Idle || state == PlayerState.RagDoll)
        {
            return;
        }
        float dt = Time.deltaTime;
        Vector3 p = transform.position;
        p.x += runSpeed * dt;
        if (state == PlayerState.Jump)
        {
            jumpTime += dt;
            // The height is ground level plus the curve's value at the elapsed time, so frame-time
            // errors don't add up.
            p.y = moveParameters.defaultYPosition + jumpCurve.Evaluate(jumpTime);
        }
        else if (state == PlayerState.Dunk)
        {
            // Falls at a constant speed, clamped so the mascot never goes below ground level.
            p.y = Mathf.Max(p.y - moveParameters.fallVelocity * dt, moveParameters.defaultYPosition);
        }
        // The approver may change both x and y, and the transition checks below use the approved
        // position.
        Vector2 approved = positionApprover.CheckPosition(p);
        transform.position = new Vector3(approved.x, approved.y, p.z);

        // At most one transition happens per frame, and it is chosen from the state read at the
        // start of the frame.
        if (state == PlayerState.Jump && jumpTime >= jumpCurve.Duration)
        {
            Dunk();
        }
        else if (state == PlayerState.Dunk && approved.y <= moveParameters.defaultYPosition)
        {
            stateManager.Execute(PlayerCommand.Land);
        }
        else if (state == PlayerState.Run && nextEjector != null && approved.x >= nextEjector.Position.x)
        {
            Eject();
        }
    }

    private void Eject()
    {
        // Recorded before PickNextEjector so the trampoline just passed isn't picked again.
        lastEjectorX = nextEjector.Position.x;
        if (jumpRequested)
        {
            jumpRequested = false;
            jumpCurve = GetMoveInfo(nextEjector.Type).jumpCurve;
            jumpTime = 0;
            stateManager.Execute(PlayerCommand.Jump);
        }
        else
        {
            ShowRagdoll(true);
            ragdollCustomizer.Customize();
            stateManager.Execute(PlayerCommand.Crash);
        }
        // Runs on both outcomes, so after a crash nextEjector already points past the crash point
        // for OnContinue.
        PickNextEjector();
    }

    private void Dunk()
    {
        stateManager.Execute(PlayerCommand.Dunk);
        sessionInfo.AddScore();
        PlayerPrefsAdapter.DunksCountForCharactersUnlocking++;
        dunkMessagesManager.Show(TricksDB.Instance.GetUnlockedDunks().RandomElement().DunkNameString);
        // Adds coins one at a time. A count of zero or less adds none.
        for (int i = coinsManager.GetCoinsForDunk(); i > 0; i--)
        {
            sessionInfo.AddCoin();
        }
    }

    private void PickNextEjector()
    {
        nextEjector = actionObjectsController.GetNextEjector(lastEjectorX);
        if (nextEjector != null)
        {
            // With no trampoline ahead, runSpeed keeps its previous value.
            runSpeed = GetMoveInfo(nextEjector.Type).runSpeed;
        }
    }

    private TrampolineJumpVelocityFactorInfo GetMoveInfo(TrampolineType type)
    {
        return moveParameters.trampolineJumpVelocityFactorInfos.Find(x => x.type == type);
    }

    private void ShowRagdoll(bool value)
    {
        ragdoll.gameObject.SetActive(value);
        visualObject.gameObject.SetActive(!value);
        // The shadow follows whichever of the two transforms is shown.
        playerTransform.SetTransform(value ? ragdoll : visualObject);
    }
}
