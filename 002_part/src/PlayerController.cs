/*
 * Drives the player character each frame: cross-platform input rotates, walks, runs, backs up and
 * aims it, sets the Animator's integer "cond" and triggers, and plays weapon sounds through
 * ObjectAudioController. Damage and healing go through CheckHPState, which swaps the animator
 * controller and speeds, and through the step controller's own check. Position and HP are written
 * to PlayerPrefs every frame and read back in Start, so a reloaded scene resumes where the player
 * stood.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.AI;
using UnityEngine.EventSystems;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start; Update itself reads hp through it.
    /// </summary>
    public static PlayerController Instance;

    public GameObject player;
    public Animator anim;

    public RuntimeAnimatorController normalController;
    public RuntimeAnimatorController middleHealthController;
    public RuntimeAnimatorController lowHealthController;

    public NavMeshAgent navAgent;
    public PlayerAudioStepsCotroller stepsController;
    public float speedForward = 2.2f;
    public float speedAcceleration = 2.5f;
    public float speedBackward = 2f;
    public float speedRotation = 3f;
    public float speedRotationAiming = 3f;
    public bool rotate_180, isRun;
    public Quaternion dir_180;
    public int hp = 100;

    public bool isAiming;
    public GameObject flashlightHaloOnPistol;
    public GameObject flashlightSpot;

    /// <summary>
    /// Seconds between two Action messages; Update counts actionTimer down by Time.deltaTime and
    /// resets it after each message.
    /// </summary>
    public float actionDealey = 0.1f;
    float actionTimer;

    /// <summary>
    /// Same thresholds as GetPlayerState: hp 51 gives 0, hp 50 gives 1, hp 20 or less gives 2.
    /// </summary>
    public int GetHPState
    {
        get
        {
            if (hp <= 20)
                return 2;
            if (hp <= 50)
                return 1;
            return 0;
        }
    }

    #region camera control
    /// <summary>
    /// Flipped by every ChangeFPCamera call, so the first call activates fpCamera and the next
    /// restores triggerCamera.
    /// </summary>
    bool spriteTrigger;
    List<int> animationsForCheck;

    public GameObject fpCamera;
    public GameObject triggerCamera;
    public Sprite activeCamera;
    public Sprite inactiveCamera;

    public Image cameraButton;
    public GameObject hpSlider;
    public GameObject aimLineObject;

    public void ChangeFPCamera()
    {
        if (!spriteTrigger)
        {
            cameraButton.overrideSprite = activeCamera;
            fpCamera.SetActive(true);
            triggerCamera.SetActive(false);

        }
        else
        {
            cameraButton.overrideSprite = inactiveCamera;
            fpCamera.SetActive(false);
            triggerCamera.SetActive(true);
        }

        spriteTrigger = !spriteTrigger;
    }
    #endregion

    /// <summary>
    /// Enum form of the same thresholds: 21 to 50 is Normal, 20 or less is Bad.
    /// </summary>
    public HPState GetPlayerState
    {
        get
        {
            if (hp <= 20)
                return HPState.Bad;
            if (hp <= 50)
                return HPState.Normal;
            return HPState.Good;
        }
    }

    public AudioClip prepareWeaponSound;
    public AudioClip shotSound;
    public AudioClip pickSound;
    public AudioClip reloadSound;
    public AudioClip emptyWeaponSound;
    /// <summary>
    /// Limits the prepare sound to one play per hold of Aiming; cleared on release.
    /// </summary>
    bool prepareSoundTrigger;

    void Start()
    {
        Instance = this;
        anim = GetComponent<Animator>();
        anim.runtimeAnimatorController = normalController;
        player = gameObject;
        #region Reload scene resolve
        // GetInt returns 0 for a missing key, so a first run and a saved HP of 0 both start at
        // 100.
        if (PlayerPrefs.GetInt("HP") == 0)
            PlayerPrefs.SetInt("HP", 100);
        hp = PlayerPrefs.GetInt("HP");
        // A saved low HP brings back its animator, speeds and steps; above 50 the Inspector values stay.
        if (hp <= 50)
        {
            CheckHPState();
            stepsController.CheckHPState();
        }

        animationsForCheck = new List<int>();
        animationsForCheck.Add(Animator.StringToHash("ReceiveDamage"));
        animationsForCheck.Add(Animator.StringToHash("PickUp"));
        animationsForCheck.Add(Animator.StringToHash("PickUp-back"));
        animationsForCheck.Add(Animator.StringToHash("Reload"));

        MessageReceiver.Instance.AttachToMessage(ReceiveMessage);

        // The agent is turned off while the saved position is written to the transform and turned
        // back on at that point.
        if (PlayerPrefs.GetInt("NotFirstLaunch") == 1)
        {
            GetComponent<NavMeshAgent>().enabled = false;

            xPos = PlayerPrefs.GetFloat("xPos");
            yPos = PlayerPrefs.GetFloat("yPos");
            zPos = PlayerPrefs.GetFloat("zPos");

            transform.position = new Vector3(xPos, yPos, zPos);
            GetComponent<NavMeshAgent>().enabled = true;
        }
        else
            PlayerPrefs.SetInt("NotFirstLaunch", 1);
        #endregion
    }
    float xPos;
    float yPos;
    float zPos;

    void Update()
    {
        // Saved every frame, so Start reads back the last frame's values after a reload.
        xPos = transform.position.x;
        yPos = transform.position.y;
        zPos = transform.position.z;

        PlayerPrefs.SetFloat("xPos", xPos);
        PlayerPrefs.SetFloat("yPos", yPos);
        PlayerPrefs.SetFloat("zPos", zPos);

        PlayerPrefs.SetInt("HP", hp);

        // The cast truncates, so an axis value of 0.7 gives 0 and only ±1 gives a nonzero
        // RightStick.
        anim.SetInteger("RightStick", (int)CrossPlatformInputManager.GetAxis("Mouse Y"));

        actionTimer -= Time.deltaTime;

        if (CrossPlatformInputManager.GetButtonDown("Exit"))
        {
            if (Instance.hp > 0)
            {
                WindowsManager.Instance.OpenPauseWindow();
            }
            else
            {
                SceneManager.LoadScene("Menu");
            }
        }

        Input.multiTouchEnabled = true;

        // An open inventory resets cond to 0 and stops aiming; a listed layer-0 animation or
        // another open window stops aiming without touching cond.
        if (WindowsManager.Instance.IsInventoryOpen)
        {
            anim.SetInteger("cond", 0);
            isAiming = false;
            return;
        }

        if (animationsForCheck.Contains(anim.GetCurrentAnimatorStateInfo(0).shortNameHash) || WindowsManager.Instance.WindowisOpen)
        {
            isAiming = false;
            return;
        }

        // Fires on release of Action, at most once per actionDealey; the return skips aiming and
        // movement that frame.
        if (CrossPlatformInputManager.GetButtonUp("Action") && actionTimer <= 0)
        {
            MessageReceiver.Instance.Message("Action");
            actionTimer = actionDealey;
            return;
        }

        // While aiming, cond is 3 and every movement branch below is skipped, but rotation still
        // applies at speedRotationAiming.
        if (CrossPlatformInputManager.GetButton("Aiming"))
        {
            isAiming = true;
            
            flashlightSpot.SetActive(true);
            flashlightHaloOnPistol.SetActive(true);

            anim.SetInteger("cond", 3);

            if (!prepareSoundTrigger)
            {
                GetComponent<ObjectAudioController>().PlayClip(prepareWeaponSound);
                prepareSoundTrigger = true;
            }
        }
        else
        {
            flashlightHaloOnPistol.SetActive(false);
            flashlightSpot.SetActive(false);
            isAiming = false;
            prepareSoundTrigger = false;
        }


        if (CrossPlatformInputManager.GetAxis("Horizontal") != 0)
        {
            // Degrees per frame are speed × axis × deltaTime × 10: speed 3, axis 1 and a 0.02 s
            // frame give 0.6 degrees.
            if (!isAiming)
                player.transform.Rotate(Vector3.up * speedRotation * CrossPlatformInputManager.GetAxis("Horizontal") *
                    Time.deltaTime * 10f);
            else
                player.transform.Rotate(Vector3.up * speedRotationAiming * CrossPlatformInputManager.GetAxis("Horizontal") *
                    Time.deltaTime * 10f);
        }

        if (CrossPlatformInputManager.GetAxis("Vertical") >= 0 && !isAiming)
        {
            anim.SetInteger("cond", 0);
        }

        // Direction and axis are both negated, so axis -1 moves backward by speedBackward ×
        // deltaTime, e.g. 0.7 × 0.02 = 0.014 units.
        if (CrossPlatformInputManager.GetAxis("Vertical") < 0 && !isAiming)
        {
            anim.SetInteger("cond", -1);
            player.transform.position += -player.transform.forward * speedBackward * Time.deltaTime *
                -CrossPlatformInputManager.GetAxis("Vertical");
        }

        // Running adds speedAcceleration on top of the speedForward step below, so above 50 HP a
        // full axis gives 1.5 + 1.5 = 3 units per second.
        if (CrossPlatformInputManager.GetAxis("Vertical") > 0 && !isAiming)
        {

            anim.SetInteger("cond", 1);
            if (Input.GetButton("Run"))
            {
                anim.SetInteger("cond", 2);
                if (!isAiming)
                {
                    player.transform.position += player.transform.forward * speedAcceleration * Time.deltaTime *
                        CrossPlatformInputManager.GetAxis("Vertical");
                    isRun = true;
                }
            }
            else
                isRun = false;

            if (!isAiming)
                player.transform.position += player.transform.forward * speedForward * Time.deltaTime *
                    CrossPlatformInputManager.GetAxis("Vertical");
            // Because of this return, the HP bar below updates only on frames without forward
            // movement.
            return;
        }

        hpSlider.GetComponent<Scrollbar>().size = hp / 100f;
    }

    void ReceiveMessage(string message)
    {
        if (message == "PickUp")
            SetPickupAnimation();
    }

    void SetPickupAnimation()
    {
        anim.SetTrigger("Pickup");
    }

    public void SetFireAim()
    {
        anim.SetTrigger("Fire");
        GetComponent<ObjectAudioController>().PlayClip(shotSound);
    }

    /// <summary>
    /// Damage applies only while HP is above zero; once HP is at zero or below the death window opens.
    /// </summary>
    public void GetDamage(int dmg, float timeOffset)
    {
        if (hp > 0)
        {
            // hp is not floored: hp 30 and dmg 40 leave -10, and the check below opens the death
            // window.
            hp -= dmg;
            CheckHPState();
            stepsController.CheckHPState();
        }
        if (hp <= 0)
        {
            WindowsManager.Instance.OpenDeadWindow();
        }

        // Scheduled on every call, including when hp was already 0 or below.
        Invoke("GetDamageWithTimeOffset", timeOffset);
    }

    void GetDamageWithTimeOffset()
    {
        anim.SetTrigger("Damage");
    }

    public void CheckHPState()
    {
        // hp 50 or less selects middleHealthController with speeds 0.7 and 0.7; above 50 restores
        // normalController at 1.5 and 1.
        if (hp <= 50)
        {
            anim.runtimeAnimatorController = middleHealthController;
            speedForward = 0.7f;
            speedBackward = 0.7f;
            speedAcceleration = 1.5f;
        }
        else
            if (hp > 50)
        {
            anim.runtimeAnimatorController = normalController;
            speedForward = 1.5f;
            speedBackward = 1f;
            speedAcceleration = 1.5f;
        }
    }

    public void SetTrigger(string triggerName)
    {
        anim.SetTrigger(triggerName);
    }

    /// <summary>
    /// Warping the NavMeshAgent to the same point keeps the agent's position matching the new
    /// transform.
    /// </summary>
    public void MoveToPoint(Transform point)
    {
        transform.position = point.position;
        navAgent.Warp(point.position);
    }

    public void AddHP(int count)
    {
        // Capped at 100: hp 90 plus 25 ends at 100 and the bar size becomes 1.
        hp += count;

        if (hp > 100)
            hp = 100;

        CheckHPState();
        stepsController.CheckHPState();

        hpSlider.GetComponent<Scrollbar>().size = hp / 100f;
    }
}
