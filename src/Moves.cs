/*
 * Move counter: each AddMoves adds GameData.movesX, and the Text on this object shows the total
 * truncated to int, so 2.7 shows "2".
 */
using UnityEngine;
using UnityEngine.UI;

public class Moves : MonoBehaviour
{
	private Text text;
	private float moves;

	private void Awake()
	{
		GamePlay.moves = this;
		text = GetComponent<Text>();
		UpdateMoves();
	}

	public void AddMoves()
	{
		moves += GameData.movesX;
		UpdateMoves();
	}

	private void UpdateMoves()
	{
		text.text = ((int)moves).ToString();
	}

	public void Restart()
	{
		moves = 0;
		UpdateMoves();
	}

	public float GetMoves()
	{
		return moves;
	}
}
