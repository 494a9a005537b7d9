/*
 * Counts won games in PlayerPrefs and calls AdSDK.ShowIntersisialAd on every third win. It listens
 * to GamePlay.GameWasWon from Start until OnDestroy.
 */
using UnityEngine;

namespace Assets.Scripts {
	internal class AdsChecker : MonoBehaviour {
        const int GAMES_TO_SHOW_ADS = 3;

        const string KEY = "games_count";


		// Use this for initialization
		void Start () {
            GamePlay.GameWasWon += OnGameWasWon;
		}

       void OnGameWasWon(){
            CheckCountForFullScreen();
       }

        public void CheckCountForFullScreen() {
            var count = PlayerPrefs.GetInt(KEY, 0);

            count++;
            Debug.Log("Count: " + count);

            // A stored count of 5 becomes 6 after the increment, and 6 % 3 == 0, so the ad call
            // fires.
            if (count % GAMES_TO_SHOW_ADS == 0) {
                Debug.Log("Count3: " + count);
                AdSDK.ShowIntersisialAd();
            }

            PlayerPrefs.SetInt(KEY, count);
            PlayerPrefs.Save();
        }
		
		void OnDestroy () {
            GamePlay.GameWasWon -= OnGameWasWon;
		}
	}
}
