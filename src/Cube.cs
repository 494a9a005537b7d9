/*
 * One sliding tile. A click asks GamePlay.objectManager whether a swap is allowed, and if so it
 * swaps, counts a move and checks for a win. MoveToPosition either jumps the tile or lerps it to
 * the target.
 */
using UnityEngine;
using System.Collections;

public class Cube : MonoBehaviour {
    public int numberCube;
    public int[] posIJ = new int[2];
    
    // Use this for initialization
    void Start() {
    }
    private void Update() {
    }
    void OnMouseDown() {
        if (GamePlay.isInput && GamePlay.objectManager.isSwitch(this)) {
            GamePlay.objectManager.SwapCubes(this, Settings.isAnimation);
            GamePlay.moves.AddMoves();
            GamePlay.IsWin();
            Debug.Log("IsWin");
        }
       
    }
    public void MoveToPosition(Vector2 toPos, bool isAnimation) {
        if (isAnimation) {
            StartCoroutine(Animate(transform.localPosition, new Vector3(toPos.x, toPos.y, transform.localPosition.z), Time.time));
        } else {
            transform.localPosition = new Vector3(toPos.x, toPos.y, transform.localPosition.z); 
        }
    }
    public IEnumerator Animate(Vector3 startPos, Vector3 toPos, float startTime) {
            // Progress is elapsed time multiplied by currentSpeedSwap, so at speed 9 the slide
            // lasts about 1/9 s. The assignment after the loop snaps the tile to the exact target.
            while ((Time.time - startTime) * GamePlay.currentSpeedSwap < 1) {
                transform.localPosition = Vector3.Lerp(startPos, toPos, (Time.time - startTime) * GamePlay.currentSpeedSwap);
                yield return null;
            }
        transform.localPosition = toPos;
        yield return null;
    }
}
