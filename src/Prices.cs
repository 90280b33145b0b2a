/*
 * Looks up a coin amount by key string among inspector-set prices and rewards, reached through a
 * static instance taken from the first Awake. Buying a cell can use a bonus amount from Game
 * instead of the set price.
 */
using UnityEngine;

public class Prices: MonoBehaviour {
    static Prices instance;

    void Awake () {
        // Only the first Prices to wake becomes the instance; later ones are kept but never
        // returned, and Instance stays null until an Awake runs.
        if (instance == null) {
            instance = this;
        }
    }

    public static Prices Instance {
        get {
            return instance;
        }
    }

    public int GetPrice(string priceName) {
        int price = 0;

        // Keys are matched exactly, case included; any unknown key returns 0.
        switch (priceName) {
            case "WatchAds":
                price = RewardForWatchAds;
                break;
            case "BuyCell":
                int bonus = Game.Instance.BonusBuyCell;
                // A bonus of 3 with the date check true gives 3; a bonus of 0, or a failed date
                // check, gives BuyCell (default 5).
                if (bonus > 0 && Game.Instance.CheckDateBonusBuyCell) {
                    price = bonus;
                }else {
                    price = BuyCell;
                }
                break;
            case "OpenLetter":
                price = HelpOpenLetter;
                break;
            case "DeleteTrash":
                price = HelpDeleteTrash;
                break;
            case "NextLevel":
                price = HelpNextLevel;
                break;

            case "Win":
                price = RewardForWin;
                break;

            case "SurveyCompleted":
                price = surveyCompleted;
                break;
        }


        return price;
    }

    [SerializeField]
    int RewardForWatchAds = 10;
    [SerializeField]
    int RewardForWin = 15;
    [SerializeField]
    int BuyCell = 5;
    [SerializeField]
    int HelpOpenLetter = 25;
    [SerializeField]
    int HelpDeleteTrash = 50;
    [SerializeField]
    int HelpNextLevel = 100;
    [SerializeField]
    int surveyCompleted = 30;


}
