/*
 * Hides Obj when the scene starts and shows it when the game-over event fires, listening only
 * while enabled.
 */
using UnityEngine;

public class ShopCloseNotice : MonoBehaviour
{
    public GameObject Obj;


	// Use this for initialization
	void Start ()
    {
        Obj.SetActive(false);
	}

    void OnEnable()
    {
        GameManager.GameOverEvent += new GameManager.GameOverCallBack(OnGameOver);
    }

    void OnDisable()
    {
        GameManager.GameOverEvent -= new GameManager.GameOverCallBack(OnGameOver);
    }

    void OnGameOver(GameManager Caller)
    {
        Obj.SetActive(true);
    }
	
}
