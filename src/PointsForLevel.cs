/*
 * Shows the coin reward for winning a level as a plus-prefixed label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsForLevel : MonoBehaviour
{
    public Text money;

    void Start()
    {
        money.text = "+" + Prices.Instance.GetPrice("Win");
    }
}
