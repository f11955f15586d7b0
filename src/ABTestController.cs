using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class ABTestController : MonoBehaviour {

    public void playGameScene() {

        ScenePlayer.sceneBasicGame();

    }

    public void setABTest ( int idtest) {

        // Stored before the scene starts, so the game scene already sees the chosen variant.
        PlayerPrefs.SetInt(UserDefaultsHandler.AB_TEST_5, idtest);

        playGameScene();

    }

	// Use this for initialization
	void Start () { 


    }
	
	// Update is called once per frame
	void Update () { 
		
	}


}
