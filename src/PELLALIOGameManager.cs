/*
 * Holds one round's score and gem currency, switches between menu and play states, and hands
 * results to UIManager. Start loads the currency multiplier and its remaining round count from
 * saved prefs, then shows the menu; startGame switches to play, and GameOver runs once per round
 * to update the saved multiplier and show results. Several entry points set fixed or random
 * results before calling GameOver.
 */
using UnityEngine;

public class PELLALIOGameManager : MonoBehaviour
{
    public enum GameState
    {
        GameOver,
        GamePlay
    }

    public GameObject Player;

    public UIManager uiManager;

    public int Score;

    public int currency;

    public GameState gameState;

    private int currencyMultiplier = 1;

    private int currencyMultiplierRound;

    public void deleteGameOver()
    {
        // Removes every saved PlayerPrefs key, not just game-over data.
        PlayerPrefs.DeleteAll();
    }

    public void DiamondsGameOver()
    {
        this.Score = Random.Range(1, 10);
        this.currency = 10000;
        this.GameOver();
    }

    public void GameOver()
    {
        // The state check makes repeat calls in the same round do nothing until startGame sets
        // GamePlay again.
        if (this.gameState != GameState.GameOver)
        {

            // With rounds left the saved count drops by one, e.g. 3 becomes 2; at 0 the saved
            // multiplier resets to 1. The fields here keep their values, since they are read from
            // prefs only in Start.
            if (this.currencyMultiplierRound > 0)
            {
                UserDefaultsHandler.saveCurrencyMultiplierRound(this.currencyMultiplierRound - 1);
            }
            else
            {
                UserDefaultsHandler.saveCurrencyMultiplier(1);
            }

            this.gameState = GameState.GameOver;
            this.uiManager.gameOver(this.Score, this.currency);

            this.gameState = GameState.GameOver;
        }
    }

    public void HighScoreGameOver()
    {
        this.Score = UserDefaultsHandler.getHighScore() + 1;
        this.currency = Random.Range(1, 20);
        this.GameOver();
    }

    public void incrementCurrency()
    {
        // Each pickup adds the multiplier, e.g. 5 plus a multiplier of 2 gives 7.
        this.currency += this.currencyMultiplier;
        this.uiManager.updateCurrency(this.currency);
    }

    public void incrementScore()
    {
        this.Score++;
        this.uiManager.updateScore(this.Score);
    }

    public void MeterCompleteGameOver()
    {
        this.Score = 100;
        this.currency = Random.Range(1, 20);
        this.GameOver();
    }

    public void showHelp()
    {

    }

    public void showMenu()
    {
        this.uiManager.showGameStartUI();
    }

    private void Start()
    {
        this.currencyMultiplier = UserDefaultsHandler.getCurrencyMulti();
        this.currencyMultiplierRound = UserDefaultsHandler.getCurrencyMultiRound();
        this.gameState = GameState.GameOver;
        this.showMenu();

    }

    public void startGame()
    {
        this.gameState = GameState.GamePlay;
        this.uiManager.showGamePlayUI();
    }

    public void tapToStart()
    {
        this.startGame();
    }

    public void testGameOver()
    {
        this.Score = Random.Range(1, 10);
        this.currency = Random.Range(1, 20);
        this.GameOver();
    }

    private void Update()
    {
    }
}
