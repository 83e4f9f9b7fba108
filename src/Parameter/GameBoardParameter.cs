/*
 * Builds the board geometry for four start spaces in scaled world units: a shared track of 56
 * cells, 24 home cells, four pawn slots per start space, and dice slots in each corner and at the
 * centre. The constructor fills every table up front and scales each one by
 * Config.Instance.GetGameScale(). Callers then turn a start space and that pawn's own step count
 * into a position with GetPosition, or move between per-pawn steps and shared world steps with the
 * Convert methods, which shift by 14 cells per start space and wrap at 56.
 */
using UnityEngine;
using Gameplay;
using System.Collections.Generic;

namespace Parameter
{
    public class GameBoardParameter : Singleton<GameBoardParameter>
    {
        /// <summary>
        /// The shared track, indexed by world step 0 to 55; it is public and mutable, so writing
        /// here changes what GetPosition returns for every start space.
        /// </summary>
        public List<Vector2> pathPositions = new List<Vector2>();
        List<Vector2> handListPosition = new List<Vector2>();
        List<Vector2> homePositions = new List<Vector2>();
        /// <summary>
        /// Resting slots as [start space][pawn id]; five rows are allocated but only rows 0 to 3
        /// are filled, so row 4 stays at Vector2.zero.
        /// </summary>
        List<List<Vector2>> pawnPositions = new List<List<Vector2>>();
        /// <summary>
        /// Indexed as [row][slot]: rows 0 to 3 sit in the four corners and row 4 near the centre;
        /// slot 0 holds a single die, and slots 1 and 2 hold a pair.
        /// </summary>
        List<List<Vector2>> dicePositions = new List<List<Vector2>>();

        Vector2 gameBoardPosition = Vector2.zero;

        Vector2 gameBoardSize = new Vector2(720, 720);
        Vector2 pathCellSize = new Vector2(40, 40);
        Vector2 homeCellSize = new Vector2(80, 40);

        /// <summary>
        /// These counts fix the layout: 14 × 4 = 56 track cells, and 6 home steps per start space
        /// give 24 home cells, so GetPosition reads steps 56 to 79 as home steps.
        /// </summary>
        int stepPerStartSpace = 14;
        int numberOfStartSpace = 4;
        int numberOfHomeStep = 6;
        int numberOfPawn = 4;
        int numberOfDicePosition = 3;

        /// <summary>
        /// Config.Instance must already give the game scale when this runs, because every table is
        /// multiplied by it. The four calls fill separate tables, so their order does not matter.
        /// </summary>
        public GameBoardParameter()
        {
            SetHomePosition();
            SetPathPosition();
            SetPawnPosition();
            SetDicePosition();
        }

        /// <summary>
        /// Only two arms are typed in. Indices 0 to 5 run up the bottom arm toward the centre, and
        /// 6 to 11 run inward along the right arm. Indices 12 to 17 flip 0 to 5 across the x axis,
        /// giving the top arm, and 18 to 23 flip 6 to 11 across the y axis, giving the left arm.
        /// Each block of six belongs to start space 0, 1, 2 and 3 in turn, which matches the
        /// (int)startSpace * 6 offset used in GetPosition.
        /// </summary>
        void SetHomePosition()
        {
            //homePositions
            homePositions.Add(new Vector2(0, -2.88f));
            homePositions.Add(new Vector2(0, -2.5f));
            homePositions.Add(new Vector2(0, -2.12f));
            homePositions.Add(new Vector2(0, -1.74f));
            homePositions.Add(new Vector2(0, -1.36f));
            homePositions.Add(new Vector2(0, -0.86f));

            homePositions.Add(new Vector2(2.9f, 0));
            homePositions.Add(new Vector2(2.5f, 0));
            homePositions.Add(new Vector2(2.15f, 0));
            homePositions.Add(new Vector2(1.75f, 0));
            homePositions.Add(new Vector2(1.35f, 0));
            homePositions.Add(new Vector2(0.85f, 0));

            // The mirrors copy unscaled coordinates, and the last loop then scales all 24 entries
            // in one pass.
            for (int i = 0; i < numberOfHomeStep; i++)
            {
                var newPosition = new Vector2(homePositions[i].x, -homePositions[i].y);
                homePositions.Add(newPosition);
            }

            for (int i = 0; i < numberOfHomeStep; i++)
            {
                // Reads the right-arm entries at i + 6, so (2.9, 0) becomes (-2.9, 0).
                var newPosition = new Vector2(-homePositions[i + numberOfHomeStep].x, homePositions[i + numberOfHomeStep].y);
                homePositions.Add(newPosition);
            }

            for (int i = 0; i < homePositions.Count; i++)
                homePositions[i] *= Config.Instance.GetGameScale();
        }

        /// <summary>
        /// Pre-sizes the list to 56 zeros so that each cell can be assigned by index. The track
        /// runs counter-clockwise with y up: bottom, right, top, then left. Each start space's
        /// first cell sits at 14 × its index: 0 at (0.8, -3.2), 14 at (3.23, 0.78), 28 at (-0.78,
        /// 3.18) and 42 at (-3.14, -0.78).
        /// </summary>
        void SetPathPosition()
        {
            for (int i = 0; i < stepPerStartSpace * numberOfStartSpace; i++)
                pathPositions.Add(Vector2.zero);
            pathPositions[0] = new Vector2(0.8f, -3.2f);
            pathPositions[1] = new Vector2(0.8f, -2.81f);
            pathPositions[2] = new Vector2(0.8f, -2.47f);
            pathPositions[3] = new Vector2(0.8f, -2.11f);
            pathPositions[4] = new Vector2(0.8f, -1.74f);
            pathPositions[5] = new Vector2(0.8f, -1.37f);

            // A single diagonal cell marks each inner corner where the track turns, here and at
            // cells 20, 34 and 48.
            pathPositions[6] = new Vector2(1, -1);

            pathPositions[7] = new Vector2(1.37f, -0.8f);
            pathPositions[8] = new Vector2(1.73f, -0.8f);
            pathPositions[9] = new Vector2(2.1f, -0.8f);
            pathPositions[10] = new Vector2(2.46f, -0.8f);
            pathPositions[11] = new Vector2(2.83f, -0.8f);
            pathPositions[12] = new Vector2(3.18f, -0.8f);

            pathPositions[13] = new Vector2(3.23f, 0.0f);
            pathPositions[14] = new Vector2(3.23f, 0.78f);
            pathPositions[15] = new Vector2(2.84f, 0.78f);
            pathPositions[16] = new Vector2(2.5f, 0.78f);
            pathPositions[17] = new Vector2(2.12f, 0.78f);
            pathPositions[18] = new Vector2(1.75f, 0.78f);
            pathPositions[19] = new Vector2(1.39f, 0.78f);

            pathPositions[20] = new Vector2(1.01f, 0.97f);

            pathPositions[21] = new Vector2(0.82f, 1.36f);
            pathPositions[22] = new Vector2(0.82f, 1.7f);
            pathPositions[23] = new Vector2(0.82f, 2.09f);
            pathPositions[24] = new Vector2(0.82f, 2.46f);
            pathPositions[25] = new Vector2(0.82f, 2.83f);
            pathPositions[26] = new Vector2(0.82f, 3.18f);

            pathPositions[27] = new Vector2(0.0f, 3.18f);
            pathPositions[28] = new Vector2(-0.78f, 3.18f);
            pathPositions[29] = new Vector2(-0.78f, 2.81f);
            pathPositions[30] = new Vector2(-0.78f, 2.47f);
            pathPositions[31] = new Vector2(-0.78f, 2.09f);
            pathPositions[32] = new Vector2(-0.78f, 1.72f);
            pathPositions[33] = new Vector2(-0.78f, 1.35f);

            pathPositions[34] = new Vector2(-1.0f, 1.0f);

            pathPositions[35] = new Vector2(-1.36f, 0.79f);
            pathPositions[36] = new Vector2(-1.71f, 0.79f);
            pathPositions[37] = new Vector2(-2.09f, 0.79f);
            pathPositions[38] = new Vector2(-2.46f, 0.79f);
            pathPositions[39] = new Vector2(-2.83f, 0.79f);
            pathPositions[40] = new Vector2(-3.2f, 0.79f );

            pathPositions[41] = new Vector2(-3.2f, 0);
            pathPositions[42] = new Vector2(-3.14f, -0.78f);
            pathPositions[43] = new Vector2(-2.81f, -0.78f);
            pathPositions[44] = new Vector2(-2.48f, -0.78f);
            pathPositions[45] = new Vector2(-2.08f, -0.78f);
            pathPositions[46] = new Vector2(-1.71f, -0.78f);
            pathPositions[47] = new Vector2(-1.34f, -0.78f);

            pathPositions[48] = new Vector2(-1.0f, -1.0f);

            pathPositions[49] = new Vector2(-0.78f, -1.36f);
            pathPositions[50] = new Vector2(-0.78f, -1.71f);
            pathPositions[51] = new Vector2(-0.78f, -2.09f);
            pathPositions[52] = new Vector2(-0.78f, -2.48f);
            pathPositions[53] = new Vector2(-0.78f, -2.85f);
            pathPositions[54] = new Vector2(-0.78f, -3.18f);

            pathPositions[55] = new Vector2(-0.0f, -3.23f);

            // Scales all 56 cells, with the bound taken from GetTotalStepPath so that it matches
            // the pre-sized count.
            for (int i = 0; i < GetTotalStepPath(); i++)
                pathPositions[i] *= Config.Instance.GetGameScale();
        }
    
        /// <summary>
        /// Only start space 0's four slots are typed in. They are scaled before mirroring, so the
        /// copies come out already scaled: row 1 flips y (top right), row 2 flips both axes (top
        /// left) and row 3 flips x (bottom left).
        /// </summary>
        void SetPawnPosition()
        {
            for (int i = 0; i < numberOfStartSpace + 1; i++)
            {
                var list = new List<Vector2>();
                for (int j = 0; j < numberOfPawn; j++)
                {
                    list.Add(Vector2.zero);
                }
                pawnPositions.Add(list);
            }

            Vector2 position_1 = new Vector2(2, -2);
            position_1 *= Config.Instance.GetGameScale();
            Vector2 position_2 = new Vector2(2.6f, -2);
            position_2 *= Config.Instance.GetGameScale();
            Vector2 position_3 = new Vector2(2, -2.7f);
            position_3 *= Config.Instance.GetGameScale();
            Vector2 position_4 = new Vector2(2.6f, -2.7f);
            position_4 *= Config.Instance.GetGameScale();
            pawnPositions[0][0] = position_1;
            pawnPositions[0][1] = position_2;
            pawnPositions[0][2] = position_3;
            pawnPositions[0][3] = position_4;

            pawnPositions[1][0] = new Vector2(position_1.x, -position_1.y);
            pawnPositions[1][1] = new Vector2(position_2.x, -position_2.y);
            pawnPositions[1][2] = new Vector2(position_3.x, -position_3.y);
            pawnPositions[1][3] = new Vector2(position_4.x, -position_4.y);

            pawnPositions[2][0] = new Vector2(-position_1.x, -position_1.y);
            pawnPositions[2][1] = new Vector2(-position_2.x, -position_2.y);
            pawnPositions[2][2] = new Vector2(-position_3.x, -position_3.y);
            pawnPositions[2][3] = new Vector2(-position_4.x, -position_4.y);

            pawnPositions[3][0] = new Vector2(-position_1.x, position_1.y);
            pawnPositions[3][1] = new Vector2(-position_2.x, position_2.y);
            pawnPositions[3][2] = new Vector2(-position_3.x, position_3.y);
            pawnPositions[3][3] = new Vector2(-position_4.x, position_4.y);
        }

        /// <summary>
        /// Each corner row has slot 0 at (±2.33, ±2.33) and slots 1 and 2 offset by 0.4 in both x
        /// and y on either side of it along the diagonal. Row 4 uses the same pattern around (0, 0)
        /// with an offset of 0.2.
        /// </summary>
        void SetDicePosition()
        {
            for (int i = 0; i < numberOfStartSpace + 1; i++)
            {
                var list = new List<Vector2>();
                for (int j = 0; j < numberOfDicePosition; j++)
                {
                    list.Add(Vector2.zero);
                }
                dicePositions.Add(list);
            }

            dicePositions[0][0] = new Vector2(2.33f, -2.33f);
            dicePositions[0][1] = new Vector2(1.93f, -2.73f);
            dicePositions[0][2] = new Vector2(2.73f, -1.93f);
            dicePositions[0][0] *= Config.Instance.GetGameScale();
            dicePositions[0][1] *= Config.Instance.GetGameScale();
            dicePositions[0][2] *= Config.Instance.GetGameScale();

            dicePositions[1][0] = new Vector2(2.33f, 2.33f);
            dicePositions[1][1] = new Vector2(1.93f, 2.73f);
            dicePositions[1][2] = new Vector2(2.73f, 1.93f);
            dicePositions[1][0] *= Config.Instance.GetGameScale();
            dicePositions[1][1] *= Config.Instance.GetGameScale();
            dicePositions[1][2] *= Config.Instance.GetGameScale();

            dicePositions[2][0] = new Vector2(-2.33f, 2.33f);
            dicePositions[2][1] = new Vector2(-1.93f, 2.73f);
            dicePositions[2][2] = new Vector2(-2.73f, 1.93f);
            dicePositions[2][0] *= Config.Instance.GetGameScale();
            dicePositions[2][1] *= Config.Instance.GetGameScale();
            dicePositions[2][2] *= Config.Instance.GetGameScale();

            dicePositions[3][0] = new Vector2(-2.33f, -2.33f);
            dicePositions[3][1] = new Vector2(-1.93f, -2.73f);
            dicePositions[3][2] = new Vector2(-2.73f, -1.93f);
            dicePositions[3][0] *= Config.Instance.GetGameScale();
            dicePositions[3][1] *= Config.Instance.GetGameScale();
            dicePositions[3][2] *= Config.Instance.GetGameScale();

            dicePositions[4][0] = new Vector2(0, 0);
            dicePositions[4][1] = new Vector2(-0.2f, -0.2f);
            dicePositions[4][2] = new Vector2(0.2f, 0.2f);
            dicePositions[4][0] *= Config.Instance.GetGameScale();
            dicePositions[4][1] *= Config.Instance.GetGameScale();
            dicePositions[4][2] *= Config.Instance.GetGameScale();
        }

        /// <summary>
        /// Returns the slot table itself rather than a copy, so any change the caller makes alters
        /// what GetPawnPosition returns.
        /// </summary>
        public List<List<Vector2>> Test()
        {
            return pawnPositions;
        }

        /// <summary>
        /// Picks the table from the step. Steps below 56 are on the shared track, while steps 56 to
        /// 79 are home cells, whatever the start space. Anything from 80 up logs an error and
        /// returns Vector2.zero.
        /// </summary>
        public Vector2 GetPosition(StartSpace startSpace, int stepPath)
        {
            Vector2 position = Vector2.zero;
            try
            {
                if (stepPath < stepPerStartSpace * numberOfStartSpace)
                {
                    // Start space 1 at step 20 reads world cell (14 + 20) % 56 = 34.
                    position = pathPositions[ConvertPawnStepToWorldStep(startSpace, stepPath)];
                    return position;
                }

                if (stepPath < stepPerStartSpace * numberOfStartSpace + numberOfHomeStep * numberOfStartSpace)
                {
                    // Start space 1 at step 58 reads home index 1 × 6 + (58 − 56) = 8.
                    position = homePositions[(int)startSpace * numberOfHomeStep + (stepPath - stepPerStartSpace * numberOfStartSpace)];
                    return position;
                }

                Debug.LogError("Step path out of range!");
            }
            catch
            {
                // An exception inside, for example from a negative step giving a negative index,
                // is logged here and also gives Vector2.zero.
                Debug.Log("Step path out of range!");
            }

            return position;
        }

        /// <summary>
        /// With one die, returns slot 0 of the row; with two, diceId 0 and 1 map to slots 1 and 2.
        /// A diceId not below numberOfDice, or any count other than 1 or 2, logs an error and
        /// returns Vector2.zero. For example, numberOfDice 3 with diceId 2 passes the first check
        /// and falls through to the second error.
        /// </summary>
        public Vector2 GetDicePosition(StartSpace startSpace, int numberOfDice = 1, int diceId = 0)
        {
            if (diceId >= numberOfDice)
            {
                Debug.LogError("diceID >= numberOfDice");
                return Vector2.zero;
            }

            Vector2 position = Vector2.zero;
            if (numberOfDice == 1)
            {
                position = dicePositions[(int)startSpace][0];
                return position;
            }

            if (numberOfDice == 2)
            {
                position = dicePositions[(int)startSpace][diceId + 1];
                return position;
            }

            Debug.LogError("diceId out of range!");

            return position;
        }
        
        /// <summary>
        /// A pawnId of 4 or more logs an error and returns zero. Negative ids are not checked here,
        /// and the list indexer throws for them.
        /// </summary>
        public Vector2 GetPawnPosition(StartSpace startSpace, int pawnId)
        {
            if (pawnId >= numberOfPawn)
            {
                Debug.LogError("pawnId out of range!");
                return Vector2.zero;
            }

            return pawnPositions[(int)startSpace][pawnId];
        }

        /// <summary>
        /// Returns 56 + 6 = 62, the shared loop plus one start space's home steps, unlike
        /// GetTotalStepPath, which gives 56.
        /// </summary>
        public int GetTotalStep()
        {
            return stepPerStartSpace * numberOfStartSpace + numberOfHomeStep;
        }

        public int GetTotalStepPath()
        {
            return stepPerStartSpace * numberOfStartSpace;
        }

        public int GetNumberOfStartSpace()
        {
            return numberOfStartSpace;
        }

        /// <summary>
        /// Maps a pawn's own step onto the shared track by adding 14 per start space and wrapping
        /// at 56. A start space with int value 3 at currentStep 20 gives (20 + 42) % 56 = 6. A
        /// negative sum stays negative, because C# % keeps the sign of the dividend.
        /// </summary>
        public int ConvertPawnStepToWorldStep(PawnController pawn)
        {
            int step = pawn.currentStep + (int)pawn.startSpace * stepPerStartSpace;
            step = step % GetTotalStepPath();
            return step;
        }

        /// <summary>
        /// Uses the same mapping as the pawn overload, taking the start space and step directly;
        /// GetPosition calls it for track cells.
        /// </summary>
        int ConvertPawnStepToWorldStep(StartSpace startSpace, int stepPath)
        {
            int step = stepPerStartSpace * (int)startSpace + stepPath;
            step = step % GetTotalStepPath();
            return step;
        }

        /// <summary>
        /// Subtracts 14 per start space without wrapping. World step 34 for start space 1 gives 20,
        /// while world step 6 for start space 3 gives −36.
        /// </summary>
        public int ConvertWorldStepToPawnStep(int step, StartSpace startSpace)
        {
            return step - (int)startSpace * stepPerStartSpace;
        }

        /// <summary>
        /// Returns true when pawn is on the world cell directly after movingPawn's. The second test
        /// handles the wrap: because world steps are reduced mod 56, movingPawn on 55 plus 1 gives
        /// 56, which can never equal a wrapped 0.
        /// </summary>
        public bool CheckPawnsWillEquarWorldStep(PawnController movingPawn, PawnController pawn)
        {
            if (ConvertPawnStepToWorldStep(movingPawn) + 1 == ConvertPawnStepToWorldStep(pawn))
                return true;
            if ((ConvertPawnStepToWorldStep(movingPawn) == (GetTotalStepPath() - 1)) && (ConvertPawnStepToWorldStep(pawn) == 0))
                return true;
            return false;
        }

        public int GetStepPerStartSpace()
        {
            return stepPerStartSpace;
        }
    }
}
