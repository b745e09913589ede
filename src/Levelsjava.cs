/*
 * Watches the object tagged GameController and, while its MainGameController reports
 * endLevelChecking, checks whether the current level's end condition has been met. Update finds
 * and caches the controller, then passes leveldeterminerui.currentLevel to LevelDeterminer.
 * LevelDeterminer compares the controller's customercount with a per-level threshold and checks
 * gameplayui.customercount. When both tests pass, it sets MainGameController.gameIsFinished,
 * starts the controller's processGameFinish coroutine, and writes that level's goal into both the
 * static missiongoal and the controller's mission field.
 */
using UnityEngine;

public class Levelsjava : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Update and stays null while no GameController-tagged object exists in the
    /// scene.
    /// </summary>
    public GameObject gamecontroller;
    public MainGameController gamecontrollerscript;
    /// <summary>
    /// Copy of the controller's customercount, refreshed on every LevelDeterminer call.
    /// </summary>
    public int  totalcustomers;
    /// <summary>
    /// Static, so the last goal written is shared by every instance; it stays at its default of 0
    /// until some level's end condition is met.
    /// </summary>
    public static int missiongoal;
    public static int uicustomercount;

    public virtual void Start()
    {
    }


    public virtual void Update()
    {
        // The tag search runs only while no controller is held, so it repeats every frame until
        // one appears and then stops.
        if (gamecontroller == null)
        {
            gamecontroller = GameObject.FindGameObjectWithTag("GameController");

            if (gamecontroller != null)
            {
                // Cached for LevelDeterminer, which starts processGameFinish and sets mission
                // through this reference.
                gamecontrollerscript = (MainGameController)gamecontroller.GetComponent(typeof(MainGameController));
            }
        }

        if (gamecontroller != null)
        {
            // The component is looked up again each frame, so LevelDeterminer runs on every frame
            // for as long as endLevelChecking stays true.
            if (((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).endLevelChecking)
            {
                LevelDeterminer(leveldeterminerui.currentLevel);
            }
        }
    }


    /// <summary>
    /// Values of level outside 1 to 12 do nothing.
    /// </summary>
    public virtual void LevelDeterminer(int level)
    {
        // Requires gamecontroller to be set, as Update ensures before calling; with a null
        // gamecontroller this line throws NullReferenceException.
        totalcustomers = ((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).customercount;
        // Level N ends once the controller's customercount exceeds N + 7 and
        // gameplayui.customercount is zero or below. For example, level 3 needs at least 11
        // customers (more than 10) and sets the goal to 160. Several levels share one goal: 180
        // for levels 4 to 6, 200 for 7 and 8, 220 for 9 and 10, and 240 for 11 and 12.
        switch (level)
        {
            case 1:
                if (totalcustomers > 8 && gameplayui.customercount <= 0)
                {
                    // The flag is set before StartCoroutine, which runs processGameFinish up to
                    // its first yield at once. Mission is assigned only after that, so any code in
                    // the coroutine before its first yield still sees the earlier mission value.
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 120;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 2:
                if (totalcustomers > 9 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 140;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 3:
                if (totalcustomers > 10 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 160;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 4:
                if (totalcustomers > 11 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 180;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 5:
                if (totalcustomers > 12 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 180;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 6:
                if (totalcustomers > 13 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 180;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 7:
                if (totalcustomers > 14 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 200;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 8:
                if (totalcustomers > 15 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 200;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 9:
                if (totalcustomers > 16 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 220;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 10:
                if (totalcustomers > 17 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 220;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            case 11:
                if (totalcustomers > 18 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 240;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;

            // Last case; any other level, including 0 or negative values, matches nothing and
            // changes only totalcustomers.
            case 12:
                if (totalcustomers > 19 && gameplayui.customercount <= 0)
                {
                    MainGameController.gameIsFinished = true;
                    StartCoroutine(gamecontrollerscript.processGameFinish());
                    missiongoal = 240;
                    gamecontrollerscript.mission = missiongoal;
                }
                break;
        }
    }
}
