/// <summary>
/// Holds game-wide flags and counters as static fields, so all scripts share the same values and
/// they outlive scene loads for as long as the process runs. Among the scripts here, the attack
/// code sets game_Pause, isHorseAnimatingJumporRearUp and isStandAnimRunning, LevelController reads
/// currentLevel and writes unlockedLevel and isGameComplete, and TimerScores writes mScore.
/// </summary>
public class StaticVariables
{
	public static bool isHorseMoving = false;
    public static bool isHorseDead = false;
    public static bool game_Pause = false;
    public static bool isHorseAnimatingJumporRearUp = false;
    public static bool isStandAnimRunning = false;
    public static bool isGameComplete = false;
	public static bool settingButton = false;
	public static int mScore = 0;
	public static bool soundsEnabled = true;
	public static bool soundBool = true;
	public static bool musicBool = true;
	public static int mHealth = 100;
	public static int score_increment = 5;
	public static int health_decrement = 10;

    public static int MaxLevels = 10;
    public static int currentLevel = 1; //L1
    public static int unlockedLevel = 1;
    public static int wolfNumber = 1;
    public static int ColliderCounter = 0;
    public static int CrossHurdle = 0;
    public static int CarrotCount = 0;
    public static int TreeCount = 0;
}
