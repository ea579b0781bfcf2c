/*
 * Runs a set of scripted missions, picked by the mission field. Start sets up the camera and
 * controls for the first step of the chosen mission. Each later call to MissionDone runs that
 * mission's next step, tracked by StageCount, and the last step calls
 * GameManager.Instance.LevelComplete. Many steps are chained through DelayedCall and tween
 * OnComplete callbacks, so much of a stage runs seconds after the call that starts it. The
 * exercise steps share one timer: the Start/Stop methods toggle TimerStatus, Update drains
 * ExerciseBar over LocalTimer seconds, and then calls MissionDone itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using com.ootii.Cameras;

public class MissionAI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so each newly started MissionAI replaces the previous one here.
    /// </summary>
    public static MissionAI instance;
    /// <summary>
    /// Chooses which switch branch both Start and MissionDone run.
    /// </summary>
    public Mission mission;
    public UnityEvent OnStart;
    public GameObject CarControls,ThirdPersonControls;
    /// <summary>
    /// StageCount is the step MissionDone handles next; each mission branch reads and raises it by
    /// its own rule.
    /// </summary>
    public int StageCount, StageTotal;
    /// <summary>
    /// Read only by the Mission2 branch: while true, MissionDone repeats the current stage instead
    /// of advancing; set through MiddleStage.
    /// </summary>
    public bool StageInprogress;
    /// <summary>
    /// Shared follow camera: ChangeCamera re-anchors it, and ToggleCam swaps it with a fixed camera
    /// object.
    /// </summary>
    public CameraController OotiCam;

    [Header("Only for Mission 1")]
    public GameObject GymTrainer;
    public GameObject[] Level1Cams;
    public GameObject Trailer, ThirdPerson, Destination;

    [Header("Only for Mission 2")]
    public GameObject CraneHook;
    public GameObject CraneControls;
    public GameObject[] AllRodDestinations;
    public GameObject PickLocation;
    public Level2AiPerson Level2Ai;

    [Header("Only for Mission 3")]
    public GameObject MixtureParticles;
    public GameObject Level3Camera;
    public GameObject[] Bricks, Cements;

    [Header("Only for Mission 4")]
    public GameObject Mixer;
    public GameObject Mixer2,ParticlesMixer2;
    public GameObject[] Filling;
    public GameObject[] Level4Cams,Pumps;
    public PumpController CPump;
    /// <summary>
    /// Counts finished Filling tweens in Mission4; the completion that makes it equal
    /// Filling.Length calls LevelComplete.
    /// </summary>
    public int count;
    public GameObject PumpControls;

    [Header("Only for Mission 5")]
    public GameObject Level5Camera;

    [Header("Only for Mission 6")]
    public GameObject DragAndDropAblePanel;
    public GameObject[] Level6Cams;

    [Header("Only for Mission 7")]
    public GameObject Car;

    [Header("Only for Mission 8")]
    public GameObject[] Level8Cams;
    /// <summary>
    /// Bar that Update drains; it is reassigned to the bench press, boxing, treadmill or
    /// weight-lift bar when that exercise is chosen.
    /// </summary>
    public Image ExerciseBar;
    /// <summary>
    /// Seconds an exercise must be held before MissionDone fires; with 5 the bar loses a fifth of
    /// its fill each second.
    /// </summary>
    public float LocalTimer = 5f;
    public Text TextBox;
    public Text TextBox2;
    public Animation FatLady, FatLady2;
    public GameObject ConversationPanel;
    public GameObject[] ModelsToEnable;
    public GameObject[] ModelsToDisable;
    public GameObject ExerciseControls;
    /// <summary>
    /// Seconds of exercise so far; reset to 0 by the Do methods and by Mission9's move to boxing,
    /// and kept when a Stop method pauses the timer.
    /// </summary>
    public float counter;

    [Header("Only for Mission 9")]
    public Animator[] AllAnimators;
    public GameObject[] Level9Cams;
    public GameObject ExercisePerson;
    public GameObject Trainer;
    public GameObject BenchPressControls;
    public DOTweenAnimation AnimToControl;
    public GameObject BoxingControls;
    public Animator BoxingAnimator;
    public Image BoxingBar;

    [Header("Only for Mission 10")]
    public Animator WeightLiftAnim;
    public GameObject Trainee;
    public GameObject[] Level10Cams;
    public Image BenchPressBar;
    public Image TreadMillBar;
    public Image WeightLiftbar;
    public GameObject TreadMillControls;
    public Animator RunningAnimator;
    public GameObject[] Exercisee;
    public GameObject WeightLiftControls;

    /// <summary>
    /// Target of PlayAnimation, assigned in Mission8's conversation callback.
    /// </summary>
    Animation currentAnim;
    AnimationClip currentClip;
    /// <summary>
    /// While true, Update advances counter and drains ExerciseBar.
    /// </summary>
    bool TimerStatus;


	void Start ()
    {
        // Set before OnStart is invoked, so OnStart listeners can already reach instance.
        instance = this;
        OnStart.Invoke();
		switch (mission) 
        {
            // Intro: two fixed cameras for 5 s each, then a third with two typed lines (7 s, then
            // 6 s); the end of the second line calls MissionDone at StageCount 0.
            case Mission.Mission1:
                OotiCam.gameObject.SetActive(false);
                Level1Cams[0].SetActive(true);
                DelayedCall(delegate
                {
                    Level1Cams[0].SetActive(false);
                    Level1Cams[1].SetActive(true);
                    DelayedCall(delegate
                    {
                        Level1Cams[1].SetActive(false);
                        Level1Cams[2].SetActive(true);
                        ConversationPanel.SetActive(true);
                        TextBox.DOText("Gym owner. Hi. Seeing these fat people I want to build gym for their fitness.", 7).OnComplete(delegate
                        {
                            TextBox2.DOText("Builder: Ok sir. I build it.", 6).OnComplete(delegate
                            {
                                MissionDone();
                            });
                        });
                    }, 5);
                }, 5);
                break;

            case Mission.Mission2:
                // The crane hook is followed from 20 units; later steps come from MissionDone and
                // MiddleStage calls made elsewhere.
                ChangeCamera(CraneHook.transform, 20);
                CraneControls.SetActive(true);
                break;

            // After 3 s the mixture particles are switched off and the destination marker is
            // shown.
            case Mission.Mission3:
                ChangeCamera(ThirdPerson.transform, 5f);
                ThirdPersonControls.SetActive(true);
                DelayedCall(delegate
                {
                    MixtureParticles.SetActive(false);
                    ShowHUD(Destination);
                }, 3);
                break;

            // The mixer starts out drivable: EnableRCC gives input back and turns physics on.
            case Mission.Mission4:
                ChangeCamera(Mixer.transform, 15f);
                CarControls.SetActive(true);
                EnableRCC(Mixer);
                break;

            case Mission.Mission5:
                // Mission5 only switches to a fixed camera; its MissionDone branch does nothing.
                ToggleCam(Level5Camera);
                break;

            case Mission.Mission6:
                ChangeCamera(Trailer.transform, 15f);
                CarControls.SetActive(true);
                break;

            case Mission.Mission7:
                ChangeCamera(Car.transform, 15f);
                CarControls.SetActive(true);
                break;

            case Mission.Mission8:
                ToggleCam(Level8Cams[0]);
                break;

            case Mission.Mission9:
                ToggleCam(Level9Cams[0]);
                // The Animator trigger starts the exercise person moving; Mission9's first
                // MissionDone sends Stop.
                ExercisePerson.GetComponent<Animator>().SetTrigger("Move");
                break;

            case Mission.Mission10:
                ChangeCamera(Trainee.transform, 5f);
                OotiCam.ActivateMotor(1);
                ThirdPersonControls.SetActive(true);
                break;
        }
	}

	/// <summary>
	/// Runs the next step of the current mission. When StageCount rises differs by mission:
	/// Mission1, Mission3 and Mission10 raise it on every call; Mission4 and Mission8 only at stage
	/// 0; Mission9 at stages 0 and 1; Mission2 only when no stage is in progress; Mission6 and
	/// Mission7 inside their own branches.
	/// </summary>
	public void MissionDone()
    {
        switch (mission)
        {
            case Mission.Mission1:
                // Stage 0 ends the intro: the character gets control and the follow camera, and
                // the trailer's marker is shown.
                if (StageCount == 0)
                {
                    MissionUI.instance.panelMission.SetActive(true);
                    ConversationPanel.SetActive(false);
                    GymTrainer.SetActive(false);
                    ShowHUD(Trailer);
                    Level1Cams[2].SetActive(false);
                    OotiCam.gameObject.SetActive(true);
                    OotiCam.Anchor = ThirdPerson.transform;
                    ThirdPersonControls.SetActive(true);
                }
                else if (StageCount == 1)
                {
                    // Stage 1: fade out, hand the camera to the trailer, and after 1 s, as the
                    // fade-in starts, enable driving and show the destination.
                    GameManager.Instance.FadeOut(1);
                    ThirdPersonControls.SetActive(false);
                    ChangeCamera(Trailer.transform, 15f);
                    DelayedCall(delegate
                    {
                        Trailer.GetComponent<RCC_CarControllerV3>().canControl = true;
                        HideHUD(Trailer);
                        Destination.SetActive(true);
                        GameManager.Instance.FadeIn(0.5f);
                        CarControls.SetActive(true);
                    }, 1);
                    
                }
                else if (StageCount == 2)
                {
                    // Stage 2: the trailer reached the destination; it is frozen and the level
                    // ends.
                    HideHUD(Destination);
                    StopRCC(Trailer);
                    GameManager.Instance.LevelComplete();
                }
                // Raised after the stage runs, so each check above sees the value from before this
                // call.
                StageCount++;
                break;


            case Mission.Mission2:

                // StageCount starts at 0 and is raised first, so the first call made with
                // StageInprogress false handles stage 1.
                if (!StageInprogress)
                {
                    StageCount++;
                }

                if (StageCount == 0)
                {
                    // Reached only while StageInprogress is true before any stage is done: the
                    // pick marker is hidden while the load is carried.
                    HideHUD(PickLocation);
                    
                }
                else if(StageCount == 1 || StageCount == 2 || StageCount == 3)
                {
                    // Stages 1 to 3: hide the marker of the spot just filled, show the next
                    // destination and the pick marker again; StageCount 2 hides
                    // AllRodDestinations[1] and activates AllRodDestinations[2].
                    HideHUD(AllRodDestinations[StageCount - 1]);
                    AllRodDestinations[StageCount].SetActive(true);
                    ShowHUD(PickLocation);

                }
                else if(StageCount == 4)
                {
                    // Stage 4: the destination at index 3 is filled, both markers are hidden, and
                    // LevelComplete follows 7 s later.
                    HideHUD(AllRodDestinations[StageCount - 1]);
                    HideHUD(PickLocation);

                    DelayedCall(delegate
                    {
                        GameManager.Instance.LevelComplete();
                    },7);

                    
                }

                Debug.Log("Mission DOne");

                break;

            case Mission.Mission3:

                // Stage 0 hides the character and its controls and swaps to the fixed
                // Level3Camera; the next call completes the level.
                if (StageCount == 0)
                {
                    ThirdPerson.SetActive(false);
                    ThirdPersonControls.SetActive(false);
                    ToggleCam(Level3Camera);
                }
                else if (StageCount == 1)
                {
                    GameManager.Instance.LevelComplete();
                }
                StageCount++;
                break;

            case Mission.Mission4:
                
                if (StageCount == 0)
                {                   
                    // Stage 0 chain: fade out; after 1 s swap to the second mixer and its
                    // particles under the first fixed camera; 5 s later start the first pump's
                    // animator and change camera; 2 s later swap to the second pump and show the
                    // pump controls.
                    StopRCC(Mixer);
                    CarControls.SetActive(false);
                    GameManager.Instance.FadeOut(1);
                    DelayedCall(delegate
                    {
                        Mixer.SetActive(false);
                        Mixer2.SetActive(true);
                        ToggleCam(Level4Cams[0]);
                        ParticlesMixer2.SetActive(true);
                        GameManager.Instance.FadeIn(1.2f);
                        DelayedCall(delegate
                        {
                            Pumps[0].GetComponentInChildren<Animator>().enabled = true;
                            Level4Cams[0].SetActive(false);
                            Level4Cams[1].SetActive(true);
                            DelayedCall(delegate
                            {
                                Pumps[0].SetActive(false);
                                Pumps[1].SetActive(true);
                                CPump.ShiftWeight();
                                PumpControls.SetActive(true);
                                Level4Cams[1].SetActive(false);
                                Level4Cams[2].SetActive(true);
                            }, 2);
                        }, 5);
                    }, 1);
                    // Raised at once, before the 8 s chain has run, so a MissionDone call during
                    // the chain is already handled as stage 1.
                    StageCount++;
                }

                else if (StageCount == 1)
                {
                    // Stage 1: each Filling object scales to one over 1 s, starting i/3 s apart
                    // (index 3 starts at 1 s); the last completion calls LevelComplete.
                    for (int i = 0; i < Filling.Length; i++)
                    {
                        Filling[i].transform.DOScale(Vector3.one, 1).SetDelay(i / 3f).OnComplete(delegate
                        {
                            count++;
                            if (count == Filling.Length)
                            {
                                GameManager.Instance.LevelComplete();
                            }
                        });
                    }
                }
                    
                break;

            case Mission.Mission5:

            break;

            case Mission.Mission6:

                if (StageCount == 0)
                {
                    // Stage 0: the trailer is frozen; after 2 s the drag-and-drop panel and the
                    // first Level6 camera appear. StageCount rises only then, so a call within
                    // those 2 s runs stage 0 again.
                    GameManager.Instance.FadeOut(1);
                    StopRCC(Trailer);
                    CarControls.SetActive(false);
                    DelayedCall(delegate
                    {
                        DragAndDropAblePanel.SetActive(true);
                        GameManager.Instance.FadeIn(1);
                        ToggleCam(Level6Cams[StageCount]);
                        StageCount++;
                    },2);
                }
                else
                {
                    // The call made at StageCount 6 completes the level; break leaves the switch
                    // before the raise below.
                    if(StageCount == 6)
                    {
                        GameManager.Instance.LevelComplete();
                        break;
                    }
                    else
                    {
                        // Stage 1 keeps the camera set at stage 0; from stage 2 on, the first call
                        // (wait 0) reads StageCount before the raise below, so StageCount - 2 is the
                        // camera just shown; the inner call reads it 1 s later, after the raise, so
                        // StageCount - 2 is then the next one, at most index 4.
                        if (StageCount != 1)
                        {
                            DelayedCall(delegate
                            {
                                GameManager.Instance.FadeOut(1);
                                Level6Cams[0].SetActive(false);
                                Level6Cams[StageCount - 2].SetActive(false);
                                DelayedCall(delegate
                                {
                                    GameManager.Instance.FadeIn(1);
                                    Level6Cams[StageCount - 2].SetActive(true);
                                }, 1);
                            }, 0);
                        }
                    }
                    StageCount++;
                }

                break;

            case Mission.Mission7:
                if (StageCount == 0)
                {
                    // Stage 0: the car is frozen and the character is followed from 6 units with
                    // the on-foot controls.
                    StopRCC(Car);
                    // Detached so it moves on its own; clearing the parent keeps its world
                    // position.
                    ThirdPerson.transform.parent = null;
                    CarControls.SetActive(false);
                    ThirdPersonControls.SetActive(true);
                    ChangeCamera(ThirdPerson.transform, 6f);
                    ThirdPerson.SetActive(true);
                    StageCount++;
                }
                else
                {
                    // Later calls only count: the fourth call after stage 0 brings StageCount to 5
                    // and completes the level.
                    StageCount++;
                    if (StageCount == 5)
                    {
                        GameManager.Instance.LevelComplete();
                    }
                    
                }

                  
                
               

                break;

            case Mission.Mission8:
                if (StageCount == 0)
                {
                    // Stage 0: second camera and the lady's dialog clip; after 1 s two 10 s typed
                    // lines, then a fade, the model swap, PlayAnimation aimed at FatLady2's run
                    // clip, and 2 s later the exercise controls.
                    Level8Cams[0].SetActive(false);
                    Level8Cams[1].SetActive(true);
                    FatLady.Stop();
                    FatLady.clip =  FatLady.GetClip("dialog");
                    FatLady.Play();
                    DelayedCall(delegate
                    {
                        ConversationPanel.SetActive(true);
                        TextBox.DOText("Lady: Hello. I know about your gym through broacher. I want to join yours gym to lose weight.", 10).OnComplete(delegate
                        {
                            TextBox2.DOText(" Gym Owner: I am very pleased that you came in my gym. Now let’s start gym.", 10).OnComplete(delegate
                            {
                                GameManager.Instance.FadeOut(1);
                                for (int i = 0; i < ModelsToDisable.Length; i++)
                                {
                                    ModelsToDisable[i].SetActive(false);
                                }

                                for (int i = 0; i < ModelsToEnable.Length; i++)
                                {
                                    ModelsToEnable[i].SetActive(true);
                                }

                                // These two feed PlayAnimation, which starts the run and the
                                // timer.
                                currentAnim = FatLady2;
                                currentClip = FatLady2.GetClip("run");
                                ConversationPanel.SetActive(false);


                                DelayedCall(delegate
                                {
                                    GameManager.Instance.FadeIn(1);
                                    Level8Cams[1].SetActive(false);
                                    Level8Cams[2].SetActive(true);
                                    ExerciseControls.SetActive(true);
                                },2);
                               
                            });
                        });
                    }, 1);
                    // Raised at once, so the MissionDone that Update sends when the run time is
                    // used up is handled as stage 1.
                    StageCount++;
                }

                else if(StageCount == 1)
                {
                    GameManager.Instance.LevelComplete();
                }
                break;

            case  Mission.Mission9:
                if(StageCount == 0)
                {
                    // Stage 0: stop the walk and switch camera; after 1 s fade out, and 1 s later
                    // fade in on the bench press with its controls.
                    ExercisePerson.GetComponent<Animator>().SetTrigger("Stop");
                    Level9Cams[0].SetActive(false);
                    Level9Cams[1].SetActive(true);
                    DelayedCall(delegate
                    {
                        GameManager.Instance.FadeOut(1);
                        DelayedCall(delegate
                        {
                            GameManager.Instance.FadeIn(1);
                            Trainer.SetActive(false);
                            BenchPressControls.SetActive(true);
                            Level9Cams[1].SetActive(false);
                            Level9Cams[2].SetActive(true);
                        }, 1);
                    }, 1);
                    StageCount++;
                }
                else if(StageCount == 1)
                {
                    // Stage 1: bench press done; after 1 s boxing starts, with counter cleared and
                    // ExerciseBar set to BoxingBar so the same timer drives the new bar.
                    GameManager.Instance.FadeOut(1);
                    DelayedCall(delegate
                    {
                        GameManager.Instance.FadeIn(1);
                        BenchPressControls.SetActive(false);
                        Level9Cams[2].SetActive(false);
                        Level9Cams[3].SetActive(true);
                        BoxingControls.SetActive(true);
                        counter = 0;
                        ExerciseBar = BoxingBar;
                    },1);
                    StageCount++;
                }

                else if (StageCount == 2)
                {
                    GameManager.Instance.LevelComplete();
                }

                break;

            case Mission.Mission10:
                
                // Each finished exercise returns the player to walking. On the fourth call
                // StageCount is 3, so the player is re-enabled, then it rises to 4 and the level
                // completes.
                if(StageCount < 4)
                {
                    ReEnablePlayer();
                }               
                StageCount++;
                if(StageCount == 4)
                {
                    GameManager.Instance.LevelComplete();
                }               
                break;
        }
    }

    /// <summary>
    /// A wait of exactly 0 runs a at once, in the same frame and before the code after this call;
    /// any other wait runs it through a coroutine on this component, which stops if the GameObject
    /// is deactivated or destroyed first.
    /// </summary>
    public void DelayedCall(UnityAction a, float wait = 0)
    {
        if (wait == 0)
        {
            a();
        }
        else
        {
            StartCoroutine(DelayedFunction(a, wait));
        }
    }

    /// <summary>
    /// Sets StageInprogress before MissionDone runs: true makes Mission2 repeat its current stage,
    /// false lets it advance.
    /// </summary>
    public void MiddleStage(bool v)
    {
        StageInprogress = v;
        MissionDone();
    }
    IEnumerator DelayedFunction(UnityAction a, float wait)
    {
        yield return new WaitForSeconds(wait);
        a();
        yield return null;
    }

    /// <summary>
    /// reset false hides the follow camera and shows NewCam; reset true turns the follow camera
    /// back on and hides NewCam.
    /// </summary>
    public void ToggleCam(GameObject NewCam, bool reset = false)
    {
        if (reset)
        {
            OotiCam.gameObject.SetActive(true);
            NewCam.SetActive(false);
        }
        else
        {           
            OotiCam.gameObject.SetActive(false);
            NewCam.SetActive(true);
        }       
    }

    /// <summary>
    /// The distance goes to whichever motor is active at the time of the call.
    /// </summary>
    public void ChangeCamera(Transform GO, float distance = 15f)
    {
        OotiCam.Anchor = GO;
        OotiCam.ActiveMotor.Distance = distance;
    }

    /// <summary>
    /// Takes input away and makes the Rigidbody kinematic so physics no longer moves the vehicle;
    /// EnableRCC undoes both.
    /// </summary>
    public void StopRCC(GameObject rcc)
    {
        rcc.GetComponent<RCC_CarControllerV3>().canControl = false;
        rcc.GetComponent<Rigidbody>().isKinematic = true;
    }

    public void EnableRCC(GameObject rcc)
    {
        rcc.GetComponent<RCC_CarControllerV3>().canControl = true;
        rcc.GetComponent<Rigidbody>().isKinematic = false;
    }

    /// <summary>
    /// Hides the bl_Hud on hud itself, otherwise the first one in its children; with neither
    /// present nothing happens.
    /// </summary>
    public void HideHUD(GameObject hud)
    {
        if (hud.GetComponent<bl_Hud>())
        {
            hud.GetComponent<bl_Hud>().Hide();
        }
        else if(hud.GetComponentInChildren<bl_Hud>())
        {
            hud.GetComponentInChildren<bl_Hud>().Hide();
        }
        
    }

    /// <summary>
    /// With LocalTimer 5 and counter 2, fillAmount is 1 - 2/5 = 0.6. Once counter reaches
    /// LocalTimer the bar is emptied, MissionDone runs and the timer stops.
    /// </summary>
    public void Update()
    {
        if (TimerStatus)
        {
            counter += Time.deltaTime;
            ExerciseBar.fillAmount = 1 - counter / LocalTimer;
            if (counter >= LocalTimer)
            {
                ExerciseBar.fillAmount = 0;
                MissionDone();
                TimerStatus = false;
            }
        }
    }

    /// <summary>
    /// Starts the run and the timer; StopAnimation pauses both without clearing counter, so
    /// separate holds add up.
    /// </summary>
    public void PlayAnimation()
    {
        currentAnim.clip = currentClip;
        currentAnim.Play("run");
        TimerStatus = true;
    }

    public void StopAnimation()
    {
        currentAnim.Stop();
        TimerStatus = false;
    }

    /// <summary>
    /// Resumes the bench press tween and the timer; StopBenchPress pauses both and keeps counter.
    /// </summary>
    public void StartBenchPress()
    {
        AnimToControl.DOPlay();
        TimerStatus = true;
    }

    public void StopBenchPress()
    {
        AnimToControl.DOPause();
        TimerStatus = false;
    }

    /// <summary>
    /// Boxing, running and weight lift follow the same pattern: the Start method fires an Animator
    /// trigger and starts the timer, and the Stop method fires the opposite trigger and pauses the
    /// timer.
    /// </summary>
    public void StartBoxing()
    {
        TimerStatus = true;
        BoxingAnimator.SetTrigger("BOX");
    }

    public void StopBoxing()
    {
        TimerStatus = false;
        BoxingAnimator.SetTrigger("BOX2");
    }

    public void StartRunning()
    {
        RunningAnimator.SetTrigger("Run");
        TimerStatus = true;
    }

    public void StopRunning()
    {
        RunningAnimator.SetTrigger("Runoff");
        TimerStatus = false;
    }

    /// <summary>
    /// Returns Mission10 to walking: shows the trainee and its controls, hides every exercise
    /// camera, control set and exercise model, and turns the follow camera back on.
    /// </summary>
    public void ReEnablePlayer()
    {
        Trainee.SetActive(true);
        ThirdPersonControls.SetActive(true);
        for (int i = 0; i < Level10Cams.Length; i++)
        {
            Level10Cams[i].SetActive(false);
        }
        BenchPressControls.SetActive(false);
        BoxingControls.SetActive(false);
        TreadMillControls.SetActive(false);
        WeightLiftControls.SetActive(false);
        for (int i = 0; i < Exercisee.Length; i++)
        {
            Exercisee[i].SetActive(false);
        }
        OotiCam.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resets counter and points ExerciseBar at BenchPressBar at once; after 2 s, under the fade,
    /// it shows camera 1, the bench controls and model 0.
    /// </summary>
    public void DoBenchPress()
    {
        ThirdPersonControls.SetActive(false);
        GameManager.Instance.FadeOut(0.2f);
        counter = 0;
        ExerciseBar = BenchPressBar;
        Trainee.SetActive(false);
        DelayedCall(delegate
        {
            ToggleCam(Level10Cams[1]);
            BenchPressControls.SetActive(true);
            Exercisee[0].SetActive(true);
            GameManager.Instance.FadeIn(1);
        }, 2);
    }

    /// <summary>
    /// Same pattern as DoBenchPress, with the weight-lift bar, camera 4 and model 3.
    /// </summary>
    public void DoWeightLift()
    {
        ThirdPersonControls.SetActive(false);
        GameManager.Instance.FadeOut(0.2f);
        counter = 0;
        ExerciseBar = WeightLiftbar;
        Trainee.SetActive(false);
        DelayedCall(delegate
        {
            ToggleCam(Level10Cams[4]);
            WeightLiftControls.SetActive(true);
            Exercisee[3].SetActive(true);
            GameManager.Instance.FadeIn(1);
        },2);
    }

    public void StartWeightLift()
    {
        WeightLiftAnim.SetTrigger("Up");
        TimerStatus = true;
    }

    public void StopWeightLift()
    {
        WeightLiftAnim.SetTrigger("Down");
        TimerStatus = false;
    }

    /// <summary>
    /// Same pattern, but with a 1 s fade-out and a 1 s wait; it uses camera 2 and model 1.
    /// </summary>
    public void DoBoxing()
    {
        ThirdPersonControls.SetActive(false);
        GameManager.Instance.FadeOut(1);
        counter = 0;
        ExerciseBar = BoxingBar;
        Trainee.SetActive(false);
        DelayedCall(delegate
        {
            ToggleCam(Level10Cams[2]);
            Exercisee[1].SetActive(true);
            BoxingControls.SetActive(true);
            GameManager.Instance.FadeIn(1);           
        },1);
    }

    /// <summary>
    /// Treadmill: camera 3 and model 2, shown after 1 s.
    /// </summary>
    public void DoTreadMill()
    {
        ThirdPersonControls.SetActive(false);
        GameManager.Instance.FadeOut(1);
        counter = 0;
        ExerciseBar = TreadMillBar;
        Trainee.SetActive(false);
        DelayedCall(delegate
        {
            Exercisee[2].SetActive(true);
            ToggleCam(Level10Cams[3]);
            TreadMillControls.SetActive(true);
            GameManager.Instance.FadeIn(1);
        }, 1);        
    }

    /// <summary>
    /// Counterpart of HideHUD: shows the bl_Hud on hud, otherwise the first one in its children.
    /// </summary>
    public void ShowHUD(GameObject hud)
    {
        if (hud.GetComponent<bl_Hud>())
        {
            hud.GetComponent<bl_Hud>().Show();
        }
        else if (hud.GetComponentInChildren<bl_Hud>())
        {
            hud.GetComponentInChildren<bl_Hud>().Show();
        }
    }
}
