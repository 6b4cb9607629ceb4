/*
 * Maps the stored "LevelNumer" value 1 to 4 to its gameplay scene and loads it asynchronously; any
 * other value leaves loadLevel null.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
	
	string loadLevel;
	
	public IEnumerator Start(){
		int level = PlayerPrefs.GetInt("LevelNumer");
		if(level == 1)
			loadLevel = "gamePlayScene 1";
		else if(level == 2)
			loadLevel = "gamePlayScene 2";
		else if(level == 3)
			loadLevel = "gamePlayScene 3";
		else if(level == 4)
			loadLevel = "gamePlayScene 4";
		AsyncOperation async = Application.LoadLevelAsync(loadLevel);
        yield return async;
  	}
}
