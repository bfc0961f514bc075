using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class TurnManager : Singleton<TurnManager>
{
    private enum Turn
    {
        Player,
        Enemy,
    }

    [SerializeField] private TextMeshProUGUI turnText;
    [SerializeField] private List<Button> playerButtons;
    [SerializeField] private TextMeshProUGUI endSign;
    [SerializeField] private GameObject endGameCanvas;
    [SerializeField] private float visibilityChangeTime = 1f;
    [SerializeField] private float currentFloatValue;
    [SerializeField] private float endscreenDuration= 3f;


    [SerializeField] private GameObject playerControllsCoverage;

    [SerializeField] private GameObject playerAbilities;
    [SerializeField] private GameObject enemyAbilities;

    [Header("Read Only")]
    [SerializeField] private Turn currentTurn;

    public System.Action turnEnded;

    void Start()
    {
        currentTurn = Turn.Player;
        CheeckTurn();
        endGameCanvas.GetComponent<CanvasGroup>().alpha = 0;
        endGameCanvas.SetActive(false);
    }
    public void CheeckTurn()
    {
        switch (currentTurn)
        {
            case Turn.Player:
                turnText.text = "Player Turn";
                playerControllsCoverage.SetActive(false);
                break;
            case Turn.Enemy:
                turnText.text = "Enemy Turn";
                playerControllsCoverage.SetActive(true);
                EnemyAI.Instance.MadeDecisionAndAct();
                break;
        }
    }

    public void SwitchTurn()
    {
        if (EnemyAI.Instance.GetComponent<Health>().GetCurrentHealth() <= 0)
        {
            endSign.text = "Congratulations you've defeated Enemy";
            StartCoroutine(EndGame());
            return;
        }
        else
        if (Player.Instance.GetComponent<Health>().GetCurrentHealth() <= 0)
        {
            endSign.text = "Woops, you died. Try Again";
            StartCoroutine(EndGame());
            return;
        }
        if (currentTurn == Turn.Player)
        {
            currentTurn = Turn.Enemy;
        }
        else
        {
            currentTurn = Turn.Player;
        }
        Player.Instance.RefreshButtonsInteractability();
        turnEnded?.Invoke();
    }


    IEnumerator EndGame()
    {
        endGameCanvas.SetActive(true);
        float elapsedTime = 0f;
        while (elapsedTime < visibilityChangeTime)
        {
            elapsedTime += Time.fixedDeltaTime;
            currentFloatValue = Mathf.Lerp(0, 1, elapsedTime / visibilityChangeTime);
            endGameCanvas.GetComponent<CanvasGroup>().alpha = currentFloatValue;
            yield return null;
        }
        yield return new WaitForSeconds(endscreenDuration);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Debug.Log("SceneLoad");
        endGameCanvas.GetComponent<CanvasGroup>().alpha = 0;
        endGameCanvas.SetActive(false);
        RefreshPlayerAndEnemy();
    }

    private void RefreshPlayerAndEnemy()
    {
        playerAbilities.GetComponent<Barrier>().ResetAbility();
        playerAbilities.GetComponent<FireBall>().ResetAbility();
        playerAbilities.GetComponent<Regeneration>().ResetAbility();
        playerAbilities.GetComponent<Cleance>().ResetAbility();
        enemyAbilities.GetComponent<Barrier>().ResetAbility();
        enemyAbilities.GetComponent<FireBall>().ResetAbility();
        enemyAbilities.GetComponent<Regeneration>().ResetAbility();
        enemyAbilities.GetComponent<Cleance>().ResetAbility();
        Player.Instance.GetComponent<Health>().Refresh();
        Player.Instance.RefreshCDs();
        EnemyAI.Instance.GetComponent<Health>().Refresh();
    }


    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        RefreshPlayerAndEnemy();
    }
}
