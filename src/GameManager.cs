/*
 * Holds game-wide state in one lazily created object reached through Instance. The fields are
 * completion flags for cleaning steps, selected item indices and positions, and hen, egg and other
 * counters. It is a plain class rather than a MonoBehaviour, so it is attached to no scene, and
 * its values stay in the static field across scene loads until code changes them. Among the shown
 * scripts, colScript reads and writes depthMask and eggsCount.
 */
using UnityEngine;

public class GameManager
{
    public bool b_FirstTimeGame;
	public bool b_IsFirstTime;
    public bool b_ratingDialogShown;
    public bool isCarrotEnabled = false;
    public bool b_OneDirtDone = false;
    public bool b_TwoDirtDone = false;
    public bool b_ThreeDirtDone = false;
    public bool b_FourDirtDone = false;
    public bool b_FiveDirtDone = false;
    public bool b_SixDirtDone = false;
    public bool b_DirstCompleted = false;
    public bool b_SecondTyreDone = false;
    public bool b_ThirdTyreDone = false;
    public bool b_FirstTyreDone = false;
    public bool b_AllTyreDone = false;
    public bool b_SoapFirstPos = false;
    public bool b_SoapCompleted = false;
    public bool b_SoapUpdateStopper = false;
    public bool b_WaterShowerDone = false;
    public bool b_WaterShowerFirst = false;
    public bool b_WaterCompleted = false;
    public bool b_TowelDone = false;
    public bool b_TowelCompleted = false;
    public bool b_ShinerDone = false;
    public bool b_ShinerCompleted = false;
    public bool b_CrackFirstDone = false;
    public bool b_CrackSecondDone = false;
    public bool b_AllCrackDone = false;
    public bool b_ExitDialogEnable = false;
    public bool b_BtnEnabled = false;
    public int i_SelectedSticker = 0;
    public int i_SelectedAddon = 0;
    public int i_SelectedLight = 0;
    public int i_SelectedSmiley = 0;
    public int i_SelectedBg = 0;
    public float f_StickerX= 0;
    public float f_StickerY= 0;
    public float f_SmileyX = 0;
    public float f_SmileyY = 0;
    public float f_AddonX= 0;
    public float f_AddonY= 0;
    public Vector3 v_LastPosition = Vector3.zero;
    public Vector3 v_CurrentPosition = Vector3.zero;
    public float f_SoapDummyValue = 0;
    public float f_ShowerDummyValue = 0;
    public GameObject HandObject;
    public int henCount;
    public int eggCount;
    public int henPos;
    public bool check1 = false;
    public bool check2 = false;
    public bool check3 = false;
    public int depthMask = 0;
    public int transportCheck = 0;
    public bool rect1 = false;
    public bool rect2 = false;
    public int sceneCheck = 0;
    public int truckCheck = 0;
    public int boxColor = 0;
    public int level = 0;
    public float barCheck = 0;
    /// <summary>
    /// Under colScript, eggsCount runs from 0 to 8: hits light eggs1 to eggs8, and the hit after 8
    /// wraps the count back to 0.
    /// </summary>
    public int eggsCount = 0;

    // Truck Customisation Varible 
    public int i_TruckNo = 1;  // by default select the truck 1
    public int i_TruckColorNo = 3; // by default select the Truck color 3
    public int i_SelectedCar = 1;
    public int i_SelectedColor = 1;
    public int i_SelectedTyre = 1;
    // Loading Screen varible list
    public string s_DialogObjectName = string.Empty;
    
    /// <summary>
    /// The private constructor leaves Instance as the only way to get an object, so every caller
    /// shares the same fields.
    /// </summary>
    private GameManager()
    {
    }

    private static GameManager instance;
    public static GameManager Instance
    {
        get
        {
            // The object is made on first access and returned on every later read; nothing shown
            // ever resets it.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
