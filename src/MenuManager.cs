/*
 * Drives the menu scene: it switches between the main and level-select panels and paints the level
 * buttons from saved progress. Start hides the level panel and shows it instead when GameManager
 * left param_level at 1. It then loads progress and updates every button. Panels are hidden by
 * moving them 10000 units sideways, not by deactivating them. LoadLevel writes the chosen level as
 * LevelCurrent for GameManager and switches to the game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    [System.Serializable]
    public struct PlayerData
    {
        public int LevelCurrent;
        public int LevelEnded;
        /// <summary>
        /// LevelMax is never loaded or saved here, so only its Inspector value applies. It caps
        /// both LoadLevel and which buttons unlock.
        /// </summary>
        public int LevelMax;
        public int Score;
    }

    public RectTransform MainMenu;
    public RectTransform LevelMenu;
    public Sprite blocked;
    public Sprite[] star;
    public GameObject[] lvlButton;
    public GameObject textLoading;
    public PlayerData playerInfo;
    // Use this for initialization
    void Start()
    {
        this.HidePanel(this.LevelMenu);
        // Если запрошено отображение экрана выбора уровня
        if (PlayerPrefs.HasKey("param_level")){
            if (PlayerPrefs.GetInt("param_level") == 1){
                // Открываем меню выбора уровней
                this.ShowPanel(this.LevelMenu);
                this.HidePanel(this.MainMenu);
                // Clearing the flag means only the first menu visit after a level-select exit
                // opens on level select.
                PlayerPrefs.SetInt("param_level", 0);
            }
        }

        this.LoadPlayerData();
        this.UpdateStars(this.lvlButton.Length);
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
        PlayerPrefs.Save();
    }

    // Отображаем
    public void ShowPanel(RectTransform panelRect){
        panelRect.anchoredPosition = Vector2.zero;
    }
    // Скрываем
    public void HidePanel(RectTransform panelRect){
        panelRect.anchoredPosition = new Vector2(10000, 0);
    }

    public void LoadLevel(int levelID){
        // Allows any finished level plus the next one, capped by LevelMax; for example, LevelEnded
        // 3 and LevelMax 10 accept ids up to 4. Other ids do nothing.
        if (levelID <= this.playerInfo.LevelEnded + 1 && levelID <= this.playerInfo.LevelMax){
            
            this.playerInfo.LevelCurrent = levelID;
            this.SavePlayerData();
            this.textLoading.GetComponent<Text>().enabled = true;
            Debug.Log("Level " + levelID.ToString() + " loaded");
            Application.LoadLevel("game");
        }
    }

    /// <summary>
    /// Button index i stands for level i + 1, and index LevelEnded is the next level to play. For
    /// example, with LevelEnded 2, buttons 0 and 1 show their saved stars, button 2 gets star[0]
    /// and button 3 onward show as locked.
    /// </summary>
    private void UpdateStars(int n){
        for (int i = 0; i < n; i++)
        {
            // The locked branch reads star[4], so star needs at least five sprites.
            if (i > this.playerInfo.LevelEnded || this.playerInfo.LevelMax <= i )
            {
                // Меняем картинку для уровня, который ещё не был пройден
                this.lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = this.star[4];
                this.lvlButton[i].transform.FindChild("Text").GetComponent<Text>().enabled = false;
                this.lvlButton[i].GetComponent<Image>().sprite = this.blocked;
            }
            else
            {
                if (i == this.playerInfo.LevelEnded)
                {
                    // Ставим опраженные звёзды
                    this.lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = this.star[0];
                }
                else
                {
                    int savedStars = 0;
                    // Matches GameManager's "lvl" plus level-number key, hence i + 1.
                    string keyData = "lvl" + (i + 1).ToString();
                    
                    if (PlayerPrefs.HasKey(keyData))
                    {
                        savedStars = PlayerPrefs.GetInt(keyData);
                    }
                    
                    // A level with no saved entry shows star[0]. Stored values outside 0 to 3
                    // leave the button's sprite as it was.
                    if (savedStars >= 0 && savedStars < 4)
                    {
                        this.lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = this.star[savedStars];
                    }
                }
                
            }
            
        }
        

    }

}
