/*
 * Runs one game session: it tracks the play state, toggles the win and lose screens and keeps
 * progress in PlayerPrefs. Start loads the saved level and score, zeroes the star count and enters
 * Play. Win clamps the stars, stores the best count per level under a "lvl" plus level-number key,
 * advances LevelEnded and shows the matching star sprite. Restart and the menu exits save
 * progress, reset timeScale and load a scene. The menu exits also set the param_level flag that
 * MenuManager reads.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour {
	public enum GameState {
		Play,
		Pause,
		Win,
		Lose
	}

	/// <summary>
	/// LevelMax and Star are not loaded or saved by this class. Star lives only for the current
	/// session.
	/// </summary>
	[System.Serializable]
	public struct PlayerData {
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int Star;
	}
	public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;
	public GameManager.GameState gameState;
	public string gameURL;
	public GameManager.PlayerData playerInfo;
	public Sprite[] star;
	void Start () {
		this.LoadPlayerData();
		// Stars are never loaded, so each session starts counting from 0.
		this.playerInfo.Star = 0;
		this.ChangeState ("Play");
	}
	
	void Update () {
		if (this.gameState == GameState.Play) {

		}
	}
	
	/// <summary>
	/// Only Play and Pause change Time.timeScale, while Win and Lose keep the current scale. An
	/// unknown name logs a warning and leaves the state as it was.
	/// </summary>
	public void ChangeState(string state){
		Debug.Log ("Switch game state to " + state);
		switch(state){
		case "Play":
			this.gameState = GameManager.GameState.Play;
			Time.timeScale = 1;
			break;
		case "Pause":
			this.gameState = GameManager.GameState.Pause;	
			Time.timeScale = 0;
			break;
		case "Win":
			this.gameState = GameManager.GameState.Win;
			break;
		case "Lose":
			this.gameState = GameManager.GameState.Lose;	
			break;
		default:
			Debug.LogWarning("STATE NOT FOUND!");
			break;
		}
	}
	// Перезупуск игровой сессии
	public void LevelRestart(){
		this.SavePlayerData ();
		// Time.timeScale is global and survives scene loads, so a paused session would otherwise
		// start the next scene frozen.
		Time.timeScale = 1;
		Application.LoadLevel ("game");
	}
	// Выход в главное меню
	public void LoadMenu(){
		// MenuManager acts only on 1, so 0 lets the menu open on its main panel.
		PlayerPrefs.SetInt ("param_level", 0);
		this.SavePlayerData ();
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}
	// Выход в меню выбора уровней
	public void LoadMenulLevel(){
		PlayerPrefs.SetInt ("param_level", 1);
		this.SavePlayerData ();
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}
	public void Lose(){
		this.gameState = GameManager.GameState.Lose;
		Debug.Log ("Lose");
		screenGame.SetActive (false);
		screenLose.SetActive (true);
	}
	public void Win(){
		this.gameState = GameManager.GameState.Win;
		Debug.Log("Win " + this.playerInfo.Star.ToString() + " stars");
		this.screenGame.SetActive (false);
		this.screenWin.SetActive (true);
		// Clamping keeps the later star[Star] lookup within four sprites; for example, 5 stars
		// becomes 3 and -1 becomes 0.
		this.playerInfo.Star = Mathf.Clamp (this.playerInfo.Star, 0, 3);
		this.SetLevelStar (this.playerInfo.Star);
		// LevelEnded only grows: replaying level 2 after finishing level 5 leaves it at 5. Win
		// does not call SavePlayerData, so the value persists only when a restart or menu exit
		// saves it.
		if (this.playerInfo.LevelCurrent > this.playerInfo.LevelEnded) {
			this.playerInfo.LevelEnded = this.playerInfo.LevelCurrent;		
		}
		this.screenWin.transform.Find ("Image").GetComponent<Image> ().sprite = this.star[this.playerInfo.Star];
	}
	// Загружаем данные игрока
	private void LoadPlayerData(){
		if (PlayerPrefs.HasKey("LevelCurrent")){
			this.playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");
		}
		if (PlayerPrefs.HasKey("LevelEnded")){
			this.playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
		}
		if (PlayerPrefs.HasKey("Score")){
			this.playerInfo.Score = PlayerPrefs.GetInt("Score");
		}
	}
	// Сохраняем данные игрока
	private void SavePlayerData(){
		PlayerPrefs.SetInt("LevelCurrent", this.playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", this.playerInfo.LevelEnded);
		PlayerPrefs.SetInt("Score", this.playerInfo.Score);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Returns 0 when the current level has no saved entry.
	/// </summary>
	private int GetLevelStar(){
		int result = 0;
		string keyData = "lvl" + this.playerInfo.LevelCurrent.ToString ();
		if (PlayerPrefs.HasKey (keyData)){
			result = PlayerPrefs.GetInt (keyData);
		}
		return result;
	}
	// Запоминаем набранное количество звезд для текущего уровня
	private void SetLevelStar(int stars){
		// Keeps the best result: with 2 stored, a new count of 1 or 2 is not written, but 3 is.
		int savedStars = 0;
		string keyData = "lvl" + this.playerInfo.LevelCurrent.ToString ();
		if (PlayerPrefs.HasKey (keyData)) {
			savedStars = PlayerPrefs.GetInt (keyData);		
			if (savedStars < stars){
				PlayerPrefs.SetInt (keyData, stars);
				Debug.Log ("saved stars: ");
				Debug.Log (stars);
			}
		} else {
			PlayerPrefs.SetInt (keyData, stars);
			Debug.Log ("saved stars: ");
			Debug.Log (stars);
		}
	}

	public void OpenGameURL(){
		Application.OpenURL (this.gameURL);
	}
}
