/*
 * Drives one pawn of one start space through its states: in the start space, running on the shared
 * track, on its home column, then finished. Every assignment to currentStep or pawnStatus is also
 * written into SaveGameManager's gameSaveData, indexed by start space and id. A turn runs like
 * this: PlayerController offers the pawn through ShowCanEnteringOrRunning, a click (OnMouseUp)
 * calls Entering or Moving, and Moving starts one delayed coroutine per step, each advancing one
 * square. When currentStep reaches stepBeforeMove + moveStep, OnMoveComplete hands control back to
 * the player and saves. Init must run first because it caches components and sets scales and
 * offsets.
 */
using System.Collections;

using System.Collections.Generic;

using DG.Tweening;

using UnityEngine;

using Gameplay;

using System;



namespace Gameplay

{

    /// <summary>
    /// Init fetches PawnAnimationController with GetComponent and every move and capture uses it,
    /// so Unity is made to add it alongside this component.
    /// </summary>
    [RequireComponent(typeof(PawnAnimationController))]



public class PawnController : MonoBehaviour
{

    public StartSpace startSpace;



	public int id;



	/// <summary>
	/// -1 means the pawn is in its start space and 0 is the first square of its own path. The
	/// setter writes through to pawnCurrentStep[startSpace][id], so startSpace and id must be set
	/// before any assignment.
	/// </summary>
	[SerializeField] private int _currentStep;

	public int currentStep

    {

        get

        {

			return _currentStep;

        }



		set

        {

			_currentStep = value;

			Singleton<SaveGameManager>.Instance.gameSaveData.pawnCurrentStep[(int)startSpace][id] = _currentStep;

		}

    }



	/// <summary>
	/// The setter mirrors the value into gameSaveData.pawnStatus with the same [startSpace][id]
	/// indexing as currentStep.
	/// </summary>
	[SerializeField] private PawnStatus _pawnStatus;

	public PawnStatus pawnStatus
	{

		get

        {

			return _pawnStatus;

        }



		set

        {

			_pawnStatus = value;



			Singleton<SaveGameManager>.Instance.gameSaveData.pawnStatus[(int)startSpace][id] = _pawnStatus;

		}

	}



	public GameObject arrow;



	/// <summary>
	/// Vertical offsets added to board positions: the first for path squares, the second for
	/// start-space slots. Both are set in Init.
	/// </summary>
	private Vector2 deltaPositioin;

	private Vector2 deltaPositioinStartSpace;

	/// <summary>
	/// Steps planned for the current move, stored by ShowCanEnteringOrRunning and compared in
	/// CheckMoveComplete.
	/// </summary>
	private int moveStep;



	/// <summary>
	/// Set while the pawn is offered as a legal move. OnMouseUp ignores clicks otherwise, and Reset
	/// clears it.
	/// </summary>
	private bool isCanMove;



	public float enteringTime = 0.7f;

	public float timeMovePerStep = 0.3f;



	/// <summary>
	/// Position in the shared board numbering, converted by GameBoardParameter from this pawn's
	/// currentStep and start space. Captures, facing, sorting and CanPawnMove all use it.
	/// </summary>
	public int WorldStep

    {

        get

        {

            return Singleton<Parameter.GameBoardParameter>.Instance.ConvertPawnStepToWorldStep(this);



        }

    }



    /// <summary>
    /// currentStep when the current move started, the base for the completion test.
    /// </summary>
    private int stepBeforeMove;



	/// <summary>
	/// localScaleRight is localScaleLeft with x negated, so swapping the two mirrors the pawn
	/// horizontally.
	/// </summary>
	private Vector3 localScaleLeft;

	private Vector3 localScaleRight;



    private SpriteRenderer spriteRenderer;

    private SkeletonAnimator skeleton;

	private PawnAnimationController pawnAnimationController;



    public void Init(int id, StartSpace startSpace)

    {

        pawnAnimationController = GetComponent<PawnAnimationController>();



        spriteRenderer = GetComponent<SpriteRenderer>();

        skeleton = GetComponent<SkeletonAnimator>();



        // The game scale is applied before the two facing scales are derived, so both include it.
        transform.localScale = transform.localScale * Singleton<Config>.Instance.GetGameScale();



        localScaleLeft = transform.localScale;

        localScaleRight = new Vector3(-localScaleLeft.x, localScaleLeft.y, localScaleLeft.z);



        deltaPositioin = new Vector2(0f, -0.15f);

        deltaPositioinStartSpace = new Vector2(0f, -0.35f);



        this.id = id;

        this.startSpace = startSpace;



        // Only a new game resets step and status here. For a loaded game, PawnManager calls
        // SetPawnStatus afterwards with the saved values.
        if (Singleton<GameData>.Instance.IsNewGame)

        {

            currentStep = -1;

            pawnStatus = PawnStatus.StartSpace;

        }



        InitPosition();



		SingletonMonoBehaviour<PlayerManager>.Instance.SetPawnToPlayer(startSpace, this);

    }



    private void InitPosition()

    {



		transform.position = (Singleton<Parameter.GameBoardParameter>.Instance.GetPawnPosition(startSpace, id) + deltaPositioinStartSpace);

    }



    /// <summary>
    /// Moves a start-space pawn onto square 0. stepBeforeMove, currentStep and moveStep are all
    /// zeroed, so CheckMoveComplete sees 0 == 0 + 0 and completes the turn at once, with no tween.
    /// </summary>
    public void Entering()

    {

        if (pawnStatus != PawnStatus.StartSpace)

            return;



        // The capture check runs while the status is still StartSpace, which CheckCanCapturePawn
        // accepts.
        CheckCanCapturePawn();



        stepBeforeMove = 0;



		currentStep = 0;



		moveStep = 0;

        Vector2 firstStepPos = Singleton<Parameter.GameBoardParameter>.Instance.GetPosition(startSpace, currentStep);



        transform.position = (firstStepPos + deltaPositioin);



		pawnStatus = PawnStatus.Running;

        SingletonMonoBehaviour<PawnManager>.Instance.pawnsRunning.Add(this);



        pawnAnimationController.Entering();



        CheckMoveComplete();



        Redirected();



        UpdateOrderInLayer(false);



		SingletonMonoBehaviour<GameplaySound>.Instance.PawnEntering();

    }



    /// <summary>
    /// Only Running or Home pawns move. If currentStep + numberStep would reach GetTotalStep,
    /// nothing moves. Otherwise all coroutines start now with staggered delays: 3 steps at 0.3 s
    /// each fire at 0, 0.3 and 0.6 s.
    /// </summary>
    public void Moving(int numberStep)

    {

        if(pawnStatus != PawnStatus.Running && pawnStatus != PawnStatus.Home)

            return;



        stepBeforeMove = currentStep;

		

		if (currentStep + numberStep < Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStep()) {

			for (int i = 0; i < numberStep; i++)

			{

				StartCoroutine(IEMoveToNextStep(i * timeMovePerStep));

			}



		}

    }



    /// <summary>
    /// Advances the pawn exactly one square after the given delay.
    /// </summary>
    private IEnumerator IEMoveToNextStep(float time)

    {

		yield return new WaitForSeconds(time);



		// stepOver counts squares walked in this move. PawnManager.SpawnPawn subtracts it from
		// totalDiceValue to resume a move that was cut off.
		Singleton<SaveGameManager>.Instance.gameSaveData.stepOver++;



		// The capture test runs before currentStep++, so it is made from the square being left.
		CheckCanCapturePawn();



		currentStep++;



		Vector2 nextPos = Singleton<Parameter.GameBoardParameter>.Instance.GetPosition(startSpace, currentStep);



		// Killing the running tween makes the new DOMove start from the pawn's current spot.
		// Killed tweens do not call OnComplete, so the last step's tween is the one that triggers
		// CheckMoveComplete.
		transform.DOKill();

		transform.DOMove((nextPos + deltaPositioin), timeMovePerStep).OnComplete(CheckMoveComplete);



		// Reaching GetTotalStepPath moves the pawn from pawnsRunning into its colour's home list.
		// As a Home pawn, later capture tests skip it.
		if(currentStep == Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStepPath())

        {

            SingletonMonoBehaviour<PawnManager>.Instance.pawnsRunning.Remove(this);

			pawnStatus = PawnStatus.Home;

			SingletonMonoBehaviour<PawnManager>.Instance.pawnsAtHome[(int)startSpace].Add(this);

		}



        Redirected();

        UpdateOrderInLayer(false);

        SingletonMonoBehaviour<GameplaySound>.Instance.PawnMove();

    }



    /// <summary>
    /// Only Running or StartSpace pawns can capture, and only pawns of other colours in
    /// pawnsRunning are tested with CheckPawnsWillEquarWorldStep. The early return means at most
    /// one pawn is captured per call.
    /// </summary>
    private void CheckCanCapturePawn()

    {

        if(pawnStatus != PawnStatus.Running && pawnStatus != PawnStatus.StartSpace) return;



        // A pawn on the last path square before home captures nothing.
        if (currentStep == Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStepPath() - 1) return;



        foreach(PawnController pawn in SingletonMonoBehaviour<PawnManager>.Instance.pawnsRunning)

        {

            if(pawn.startSpace != startSpace)

            {

                if(Singleton<Parameter.GameBoardParameter>.Instance.CheckPawnsWillEquarWorldStep(this, pawn))

                {

					// Sorting order 1000 draws the capturer above every board-ordered pawn while
					// the capture animation plays.
					UpdateOrderInLayer(true);



					pawnAnimationController.Capturing();

					pawn.ReturnStartSpace();



					SingletonMonoBehaviour<GameplaySound>.Instance.PawnCapturing();



					return;

				}

            }    

        }

    }



    /// <summary>
    /// For example, stepBeforeMove 10 and moveStep 4 fire OnMoveComplete on the tween that lands on
    /// step 14.
    /// </summary>
    private void CheckMoveComplete()

    {

        if(currentStep == stepBeforeMove + moveStep)

        {

            OnMoveComplete();

        }

    }



    /// <summary>
    /// A Home pawn finishes only on the deepest free slot, currentStep == totalStep - 1 - finished.
    /// With GetTotalStep 10 and one pawn already finished, that is step 8.
    /// </summary>
    private void CheckFinish()

    {

        if(pawnStatus != PawnStatus.Home)

            return;



        int totalStep = Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStep();

        int finishedPawn = SingletonMonoBehaviour<PawnManager>.Instance.pawnsFinished[(int)startSpace].Count;



        if(currentStep + 1 == totalStep - finishedPawn)

        {

            // finishedPawn is a local count, so incrementing it includes this pawn in the win test
            // below.
            finishedPawn++;



            pawnStatus = PawnStatus.Finish;



			SingletonMonoBehaviour<PawnManager>.Instance.pawnsAtHome[(int)startSpace].Remove(this);

			SingletonMonoBehaviour<PawnManager>.Instance.pawnsFinished[(int)startSpace].Add(this);



            pawnAnimationController.Finish();



            StartCoroutine(IEJumpAfterFinish());



			if (finishedPawn == Singleton<GameData>.Instance.NumberOfPawn)

            {

                SingletonMonoBehaviour<GameplayManager>.Instance.Win(startSpace);

            }

        }

    }

    /// <summary>
    /// Replays the finish animation every 5 to 10 seconds by restarting itself. It ends only when
    /// Unity stops this object's coroutines.
    /// </summary>
    IEnumerator IEJumpAfterFinish()

    {

        float delayTime = UnityEngine.Random.Range(5f, 10f);

        yield return new WaitForSeconds(delayTime);



        pawnAnimationController.Finish();



		StartCoroutine(IEJumpAfterFinish());

	}



    /// <summary>
    /// Stores the step count the pawn will use, then shows the arrow and enables clicks.
    /// </summary>
    public void ShowCanEnteringOrRunning(int moveStep)

    {

		this.moveStep = moveStep;



        isCanMove = true;

        arrow.SetActive(true);

    }



    /// <summary>
    /// Unity also calls a MonoBehaviour method named Reset in the editor when the component is
    /// added or reset.
    /// </summary>
    public void Reset()

    {

        isCanMove = false;

        arrow.SetActive(false);

    }



    /// <summary>
    /// The player is notified first, and may start another roll or the next turn. Finish is checked
    /// after that, then the save is written.
    /// </summary>
    void OnMoveComplete()

    {

        SingletonMonoBehaviour<PlayerManager>.Instance.playerControllers[(int)startSpace].OnMoveComplete();



        CheckFinish();



        Singleton<SaveGameManager>.Instance.WriteGameData();

    }



    /// <summary>
    /// Used both for real clicks and by PlayerController.SelectAutoPawn. User activity is reported
    /// even when the click is ignored.
    /// </summary>
    public void OnMouseUp()

    {

        if(isCanMove)

        {

			PlayerController playerController = SingletonMonoBehaviour<PlayerManager>.Instance.playerControllers[(int)startSpace];



            // HideAllPawnArrow sets hasPawnSelected, so later clicks in the same roll fall through
            // here.
            if(!playerController.hasPawnSelected)

            {

                playerController.HideAllPawnArrow();



                

                if (pawnStatus == PawnStatus.StartSpace)

                {

                    Entering();

                }

                else if(pawnStatus == PawnStatus.Running || pawnStatus == PawnStatus.Home)

                {

					// The dice total, pawn id and save are written before moving, so an
					// interrupted move can be resumed on load.
					Singleton<SaveGameManager>.Instance.gameSaveData.totalDiceValue = Singleton<GameData>.Instance.GetTotalDiceValue();

					Singleton<SaveGameManager>.Instance.gameSaveData.currentTurnPawn = id;

					Singleton<SaveGameManager>.Instance.WriteGameData();

					Moving(moveStep);

                }    

            }    

        }

		

		Admob.AdmobManager.Instance.SetUserActive();

	}



    /// <summary>
    /// The captured pawn stays on its square for 0.7 s before it is sent back.
    /// </summary>
    public void ReturnStartSpace()

    {

        StartCoroutine(IEReturnStartSpace(0.7f));

    }



    /// <summary>
    /// Resetting currentStep to -1 and the status to StartSpace also writes both to the save data.
    /// </summary>
    private IEnumerator IEReturnStartSpace(float delayTime)

    {

        yield return new WaitForSeconds(delayTime);



		gameObject.transform.position = (Singleton<Parameter.GameBoardParameter>.Instance.GetPawnPosition(startSpace, id) + deltaPositioinStartSpace);



		SingletonMonoBehaviour<PawnManager>.Instance.pawnsRunning.Remove(this);



		currentStep = -1;



		pawnStatus = PawnStatus.StartSpace;



        pawnAnimationController.ReturnStartSpace();



		Redirected();

	}



    /// <summary>
    /// Sets facing from side and world position: left from world step 13 to 40, right from 41.
    /// </summary>
    private void Redirected()

    {

        // Home and Finish pawns keep whatever facing they already have.
        if(pawnStatus == PawnStatus.StartSpace)

        {

            transform.localScale = localScaleLeft;

        }

        else if(pawnStatus == PawnStatus.Running)

        {

            // Blue and Yellow face right on entering the path. The WorldStep ranges below then
            // override this for every colour.
            if(currentStep >= 0)

            {

                if(startSpace == StartSpace.Blue || startSpace == StartSpace.Yellow)

                {

                    transform.localScale = localScaleRight;

                }

            }



            if(WorldStep >= 13 && WorldStep < 41)

            {

                transform.localScale = localScaleLeft;

            }

            else if(WorldStep >= 41)

            {

                transform.localScale = localScaleRight;

            }

        }

    }



    /// <summary>
    /// Sets the sorting order on the sprite or skeleton mesh, whichever exists.
    /// </summary>
    private void UpdateOrderInLayer(bool isCapturing)

    {

        int orderInLayer = 0;

        if(isCapturing)

        {

			// Captures force 1000, which covers the duration of the capture animation.
			orderInLayer = 1000;

		}

        else

        {

			int stepPerStartSpace = Singleton<Parameter.GameBoardParameter>.Instance.GetStepPerStartSpace();

			int totalStep = Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStep();



			if (pawnStatus == PawnStatus.Running)

			{

				// Within the first two start-space segments the order counts down, and after that
				// it counts up. With 13 steps per space, WorldStep 5 gives 13 - 5 = 8 and
				// WorldStep 30 gives 30 % 13 = 4.
				if (WorldStep <= 2 * stepPerStartSpace - 1)

				{

					orderInLayer = stepPerStartSpace - (WorldStep % stepPerStartSpace);

				}

				else

				{

					orderInLayer = WorldStep % stepPerStartSpace;

				}

			}

			else if (pawnStatus == PawnStatus.Home)

			{

				// Blue home pawns count down from totalStep and Red count up. Other colours keep
				// order 0, as do Finish pawns.
				if (startSpace == StartSpace.Blue)

				{

					orderInLayer = totalStep - (currentStep % totalStep);

				}

				else if (startSpace == StartSpace.Red)

				{

					orderInLayer = currentStep;

				}

			}

		}



        if(spriteRenderer != null)

        {

            spriteRenderer.sortingOrder = orderInLayer;

            

        }

        if(skeleton != null)

        {

			skeleton.GetComponent<MeshRenderer>().sortingOrder = orderInLayer;

		}

    }



    /// <summary>
    /// Restores a pawn from saved data. It writes the step and status (which saves them again),
    /// registers the pawn in the PawnManager list for that status, picks the animation, then places
    /// it.
    /// </summary>
    public void SetPawnStatus(int currentStep, PawnStatus pawnStatus)

    {

		this.currentStep = currentStep;

		this.pawnStatus = pawnStatus;



        // Blue home pawns count down from totalStep and Red count up. Other colours keep order 0,
        // as do Finish pawns.
        switch (pawnStatus)

        {

            case PawnStatus.StartSpace:

                pawnAnimationController.ReturnStartSpace();

                break;

            case PawnStatus.Running:

                SingletonMonoBehaviour<PawnManager>.Instance.pawnsRunning.Add(this);

                pawnAnimationController.Entering();

                break;

            case PawnStatus.Home:

                pawnAnimationController.Entering();

				SingletonMonoBehaviour<PawnManager>.Instance.pawnsAtHome[(int)startSpace].Add(this);

				break;

            case PawnStatus.Finish:

				SingletonMonoBehaviour<PawnManager>.Instance.pawnsFinished[(int)startSpace].Add(this);

				pawnAnimationController.Finish();



				StartCoroutine(IEJumpAfterFinish());

				break;

            default:

				pawnAnimationController.Entering();

				break;

        }



        // A step of -1 leaves the start-space position set by Init in place.
        if(currentStep > -1)

        {

			Vector2 currentPos = Singleton<Parameter.GameBoardParameter>.Instance.GetPosition(startSpace, currentStep);



			transform.position = (currentPos + deltaPositioin);

			if (pawnStatus == PawnStatus.Finish)

            {

				int orderInLayer = currentStep;

				if (startSpace == StartSpace.Blue)

				{

					// Finished pawns skip UpdateOrderInLayer: Blue uses 61 - currentStep and the
					// others use currentStep.
					orderInLayer = 61 - currentStep;

				}



				if (spriteRenderer != null)

				{

					spriteRenderer.sortingOrder = orderInLayer;

				}

				if (skeleton != null)

				{

					skeleton.GetComponent<MeshRenderer>().sortingOrder = orderInLayer;

				}

			}

            else

            {

				UpdateOrderInLayer(false);

			}



			Redirected();

        }    

    }

}

}
