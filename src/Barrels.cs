/*
 * On a collision with anything on layer 10, logs a message and one second later asks the game
 * manager to end the game.
 */
using UnityEngine;

public class Barrels : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.layer == 10)
		{
			UnityEngine.Debug.Log("Game Over");
			base.Invoke("CallGO", 1f);
		}
	}

	private void CallGO()
	{
		GameManagerScript.Instance.GameOverFunc();
	}
}
