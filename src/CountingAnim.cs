/*
 * Shows a countdown before play. Animate sets the font and starts a coroutine that shows the
 * numbers and then triggers "go". It then raises endAnimation, which InitGame.WaitCounting polls.
 * The child LocaleManager may update the text only during the final step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CountingAnim : MonoBehaviour {
    [SerializeField]
    Animator animator;
    [SerializeField]
    Text text;
    public bool endAnimation = false;
    float countingLength = 0.75f;
    // Use this for initialization
    void Awake() {
        GetComponentInChildren<LocaleManager>().isEnableUpdate = false;
    }

    // Update is called once per frame
    void Update() {
    }
    public void Animate() {
        text.font = GamePlay.fontManager.GetFont();
        StartCoroutine(WaitAnimation());
    }
    IEnumerator WaitAnimation() {
        animator.SetTrigger("counting");
        // With countCounting 3, i runs from 0 to 3. When Settings.isCounting is set, the coroutine
        // shows 3, 2 and 1, each held for countingLength. At i == 3 the locale text replaces the
        // digit.
        for (int i = 0; i < GameData.countCounting + 1; i++) {
            if (i == GameData.countCounting) {
                GetComponentInChildren<LocaleManager>().isEnableUpdate = true;
                GetComponentInChildren<LocaleManager>().UpdateText();
                animator.SetTrigger("go");
            } else if (Settings.isCounting) {
                text.text = (GameData.countCounting - i).ToString();
                yield return new WaitForSeconds(countingLength);
            }
        }
        endAnimation = true;
        GetComponentInChildren<LocaleManager>().isEnableUpdate = false;
    }
}
