using UnityEngine;
using UnityEngine.UI;



public class playerController : MonoBehaviour 
{
    /// <summary>
    /// These objects are toggled only by refreshPlayers; HideInInspector keeps them out of the
    /// Inspector while they stay public.
    /// </summary>
    [HideInInspector]
        public GameObject select1, select2, select3, select4, selected1, selected2, selected3, selected4, unlocked2, unlocked3, unlocked4;

        /// <summary>
        /// Both images receive the portrait of the chosen character, one of pic1 to pic4.
        /// </summary>
        public Image playerImage, playerImageMenu;
        public Sprite pic1, pic2, pic3, pic4;

        /// <summary>
        /// Their fill amounts are set in Start from Track1Score to Track4Score.
        /// </summary>
        public Image star1, star2, star3, star4;

        // Use this for initialization
        void Start()
        {
            // Sets the character objects first; this repeats each time LateUpdate reruns Start.
            refreshPlayers();
            star1 = star1.GetComponent<Image>();
            print("totat1scroe " + PlayerPrefs.GetInt("Track1Score"));
            // A score of 0 or a missing key leaves the star fill as set in the scene or by an
            // earlier Start.
            if (PlayerPrefs.GetInt("Track1Score") > 0)
            {
                // The six thresholds run in ascending order, and each one keeps the current fill
                // when it is not passed, so the highest passed threshold wins. For example, 1700
                // passes 200, 1000 and 1500 and ends at 0.3, while exactly 200 passes none and
                // keeps the earlier fill.
                star1.fillAmount = PlayerPrefs.GetInt("Track1Score") > 200 ? 0.1f : star1.fillAmount;
                star1.fillAmount = PlayerPrefs.GetInt("Track1Score") > 1000 ? 0.15f : star1.fillAmount;
                star1.fillAmount = PlayerPrefs.GetInt("Track1Score") > 1500 ? 0.3f : star1.fillAmount;
                star1.fillAmount = PlayerPrefs.GetInt("Track1Score") > 2000 ? 0.5f : star1.fillAmount;
                star1.fillAmount = PlayerPrefs.GetInt("Track1Score") > 5000 ? 0.85f : star1.fillAmount;
                star1.fillAmount = PlayerPrefs.GetInt("Track1Score") > 10000 ? 1.0f : star1.fillAmount;
            }

            // Tracks 2 to 4 use the same thresholds and fill values as track 1.
            if (PlayerPrefs.GetInt("Track2Score") > 0)
            {
                star2.fillAmount = PlayerPrefs.GetInt("Track2Score") > 200 ? 0.1f : star2.fillAmount;
                star2.fillAmount = PlayerPrefs.GetInt("Track2Score") > 1000 ? 0.15f : star2.fillAmount;
                star2.fillAmount = PlayerPrefs.GetInt("Track2Score") > 1500 ? 0.3f : star2.fillAmount;
                star2.fillAmount = PlayerPrefs.GetInt("Track2Score") > 2000 ? 0.5f : star2.fillAmount;
                star2.fillAmount = PlayerPrefs.GetInt("Track2Score") > 5000 ? 0.85f : star2.fillAmount;
                star2.fillAmount = PlayerPrefs.GetInt("Track2Score") > 10000 ? 1.0f : star2.fillAmount;
            }

            if (PlayerPrefs.GetInt("Track3Score") > 0)
            {
                star3.fillAmount = PlayerPrefs.GetInt("Track3Score") > 200 ? 0.1f : star3.fillAmount;
                star3.fillAmount = PlayerPrefs.GetInt("Track3Score") > 1000 ? 0.15f : star3.fillAmount;
                star3.fillAmount = PlayerPrefs.GetInt("Track3Score") > 1500 ? 0.3f : star3.fillAmount;
                star3.fillAmount = PlayerPrefs.GetInt("Track3Score") > 2000 ? 0.5f : star3.fillAmount;
                star3.fillAmount = PlayerPrefs.GetInt("Track3Score") > 5000 ? 0.85f : star3.fillAmount;
                star3.fillAmount = PlayerPrefs.GetInt("Track3Score") > 10000 ? 1.0f : star3.fillAmount;
            }

            if (PlayerPrefs.GetInt("Track4Score") > 0)
            {
                star4.fillAmount = PlayerPrefs.GetInt("Track4Score") > 200 ? 0.1f : star4.fillAmount;
                star4.fillAmount = PlayerPrefs.GetInt("Track4Score") > 1000 ? 0.15f : star4.fillAmount;
                star4.fillAmount = PlayerPrefs.GetInt("Track4Score") > 1500 ? 0.3f : star4.fillAmount;
                star4.fillAmount = PlayerPrefs.GetInt("Track4Score") > 2000 ? 0.5f : star4.fillAmount;
                star4.fillAmount = PlayerPrefs.GetInt("Track4Score") > 5000 ? 0.85f : star4.fillAmount;
                star4.fillAmount = PlayerPrefs.GetInt("Track4Score") > 10000 ? 1.0f : star4.fillAmount;
            }

        }

        public void refreshPlayers()
        {
            // A missing key reads as 0, so character 1 counts as chosen by default.
            if (PlayerPrefs.GetInt("selectPlayer1") == 0)
            {
                select1.gameObject.SetActive(false);
                selected1.gameObject.SetActive(true);
                // With character 1 chosen, this writes selectPlayer2 as 1; the flags for
                // characters 3 and 4 are left as stored.
                PlayerPrefs.SetInt("selectPlayer2", 1);

                playerImage.sprite = pic1;
                playerImageMenu.sprite = pic1;
            }
            else
            {
                select1.gameObject.SetActive(true);
                selected1.gameObject.SetActive(false);
            }
            //player 2

            if (PlayerPrefs.GetInt("buyplayer2") == 0)
            {
                // Not bought: select2 and selected2 are hidden and unlocked2 is shown, whatever
                // the select flag holds.
                select2.gameObject.SetActive(false);
                selected2.gameObject.SetActive(false);
                unlocked2.gameObject.SetActive(true);
            }
            else
            {
                // Portraits are assigned in order from 1 to 4, so if several characters are marked
                // 0, the highest-numbered bought one ends up shown.
                if (PlayerPrefs.GetInt("selectPlayer2") == 0)
                {
                    select2.gameObject.SetActive(false);
                    selected2.gameObject.SetActive(true);
                    playerImage.sprite = pic2;
                    playerImageMenu.sprite = pic2;
                }
                else
                {
                    select2.gameObject.SetActive(true);
                    selected2.gameObject.SetActive(false);

                }

                // Once the character is bought, unlocked2 is hidden in both selection states.
                unlocked2.gameObject.SetActive(false);
            }
            //player 3
            if (PlayerPrefs.GetInt("buyplayer3") == 0)
            {
                select3.gameObject.SetActive(false);
                selected3.gameObject.SetActive(false);
                unlocked3.gameObject.SetActive(true);
            }
            else
            {
                if (PlayerPrefs.GetInt("selectPlayer3") == 0)
                {
                    select3.gameObject.SetActive(false);
                    selected3.gameObject.SetActive(true);

                    playerImage.sprite = pic3;
                    playerImageMenu.sprite = pic3;
                }
                else
                {
                    select3.gameObject.SetActive(true);
                    selected3.gameObject.SetActive(false);

                }
                unlocked3.gameObject.SetActive(false);
            }
            //player 4
            if (PlayerPrefs.GetInt("buyplayer4") == 0)
            {
                select4.gameObject.SetActive(false);
                selected4.gameObject.SetActive(false);
                unlocked4.gameObject.SetActive(true);
            }
            else
            {
                if (PlayerPrefs.GetInt("selectPlayer4") == 0)
                {
                    select4.gameObject.SetActive(false);
                    selected4.gameObject.SetActive(true);

                    playerImage.sprite = pic4;
                    playerImageMenu.sprite = pic4;
                }
                else
                {
                    select4.gameObject.SetActive(true);
                    selected4.gameObject.SetActive(false);
                }
                unlocked4.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Buys character 2, 3 or 4 for 100, 200 or 300 coins; other numbers do nothing. A purchase
        /// saves the reduced coin total and updates the menu counter through
        /// MenuController.instance. It then sets the buy flag to 1, makes the bought character the
        /// only one with a select flag of 0, and refreshes the screen.
        /// </summary>
        public void unLockButtonClick(int playernumber)
        {
            if (playernumber == 2)
            {
                // The check is strict: exactly 100 coins is refused, while 150 succeeds and leaves
                // 50.
                if (PlayerPrefs.GetInt("TotalCoins") > 100)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 100);
                    MenuController.instance.UpdateCoins();
                    PlayerPrefs.SetInt("buyplayer2", 1); PlayerPrefs.SetInt("selectPlayer2", 0);
                    PlayerPrefs.SetInt("selectPlayer1", 1); PlayerPrefs.SetInt("selectPlayer3", 1); PlayerPrefs.SetInt("selectPlayer4", 1);
                    refreshPlayers();
                }
                else
                {
                    // Without enough coins, the enoughCoins object on shopController.instance is
                    // shown and no flags change.
                    shopController.instance.enoughCoins.SetActive(true);
                }
            }

            if (playernumber == 3)
            {
                // Works the same way as character 2, at 200 coins; exactly 200 is refused.
                if (PlayerPrefs.GetInt("TotalCoins") > 200)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 200);
                    MenuController.instance.UpdateCoins();
                    PlayerPrefs.SetInt("buyplayer3", 1); PlayerPrefs.SetInt("selectPlayer2", 1);
                    PlayerPrefs.SetInt("selectPlayer1", 1); PlayerPrefs.SetInt("selectPlayer3", 0); PlayerPrefs.SetInt("selectPlayer4", 1);
                    refreshPlayers();
                }
                else
                {
                    shopController.instance.enoughCoins.SetActive(true);
                }
            }

            if (playernumber == 4)
            {

                // Costs 300 coins; with 450, the total drops to 150.
                if (PlayerPrefs.GetInt("TotalCoins") > 300)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 300);
                    MenuController.instance.UpdateCoins();
                    PlayerPrefs.SetInt("buyplayer4", 1); PlayerPrefs.SetInt("selectPlayer2", 1);
                    PlayerPrefs.SetInt("selectPlayer1", 1); PlayerPrefs.SetInt("selectPlayer3", 1); PlayerPrefs.SetInt("selectPlayer4", 0);
                    refreshPlayers();
                }
                else
                {
                    shopController.instance.enoughCoins.SetActive(true);
                }
            }

        }

        /// <summary>
        /// Marks the given character as chosen by setting its flag to 0 and the other three to 1,
        /// then refreshes the screen. Numbers outside 1 to 4 change nothing.
        /// </summary>
        public void selectButtonClick(int playernumberselect)
        {
            if (playernumberselect == 1)
            {
                PlayerPrefs.SetInt("selectPlayer1", 0);
                PlayerPrefs.SetInt("selectPlayer2", 1); PlayerPrefs.SetInt("selectPlayer3", 1); PlayerPrefs.SetInt("selectPlayer4", 1);
                refreshPlayers();
            }

            if (playernumberselect == 2)
            {
                PlayerPrefs.SetInt("selectPlayer1", 1);
                PlayerPrefs.SetInt("selectPlayer2", 0); PlayerPrefs.SetInt("selectPlayer3", 1); PlayerPrefs.SetInt("selectPlayer4", 1);
                refreshPlayers();
            }
            if (playernumberselect == 3)
            {
                PlayerPrefs.SetInt("selectPlayer1", 1); PlayerPrefs.SetInt("selectPlayer2", 1);
                PlayerPrefs.SetInt("selectPlayer3", 0); PlayerPrefs.SetInt("selectPlayer4", 1);
                refreshPlayers();
            }
            if (playernumberselect == 4)
            {
                PlayerPrefs.SetInt("selectPlayer1", 1); PlayerPrefs.SetInt("selectPlayer2", 1); PlayerPrefs.SetInt("selectPlayer3", 1);
                PlayerPrefs.SetInt("selectPlayer4", 0);
                refreshPlayers();
            }

        }


        /// <summary>
        /// These test keys each write a Track1Score just above a threshold, or a very large one for
        /// U, and then rerun Start so the stars and characters redraw at once.
        /// </summary>
        void LateUpdate()
        {
            if (Input.GetKeyDown(KeyCode.P))
            {
                // 201 gives a fill of 0.1, 1001 gives 0.15, 1501 gives 0.3, and 1000000 passes
                // every threshold for a full star.
                PlayerPrefs.SetInt("Track1Score", 201);
                // Calling Start directly reruns the whole setup, including refreshPlayers, not
                // only star 1.
                Start();
            }
            if (Input.GetKeyDown(KeyCode.O))
            {
                PlayerPrefs.SetInt("Track1Score", 1001);
                Start();
            }
            if (Input.GetKeyDown(KeyCode.I))
            {
                PlayerPrefs.SetInt("Track1Score", 1501);
                Start();
            }

            if (Input.GetKeyDown(KeyCode.U))
            {
                PlayerPrefs.SetInt("Track1Score", 1000000);
                Start();
            }
        }


}
