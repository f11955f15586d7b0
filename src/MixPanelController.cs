/*
 * Keeps one controller object alive across scene loads and reports whether tracking is on by
 * checking a PlayerPrefs key. Awake lets only the first instance survive. Start,
 * isMixPanelTracking and MixPanelTrackYes all depend on that same key.
 */
using UnityEngine;
using mixpanel;

public class MixPanelController : MonoBehaviour
{
    public static string MixPanelTrackYes="MixPanelTrackYes";
    private static MixPanelController _instance;
    public static MixPanelController Instance
    {
        get
        {
            
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }
   
    void Awake()
    {
        // Instance is assigned only here, so the first object to wake becomes the shared instance
        // and any later copy destroys its whole GameObject.
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        
    }

    void Start ()
    {
        if (PlayerPrefs.HasKey(MixPanelTrackYes))
        {
            Debug.Log("Mix panel launched once");
            
        }

    }
    public static bool isFirstTimeLaunch=false;
    public void CheckFirstTrack()
    {
    }

    public static void adTrackingVariable(string adVar)
    {
        Debug.Log("Mix Panel RV_OportunityPresented");
    }

    public static bool isMixPanelTracking()
    {
        
      // Only the key's presence counts, not its stored value, so this stays false until something
      // saves that key.
      return PlayerPrefs.HasKey(MixPanelTrackYes);
    }
    
    
    void Update () {
		
	}

    public static void Purchase(string name,float price,int tierVal)
    {
    }

    public static void roundsPlayed()
    {
    }

    public static void RVClicked()
    {
    }
}
