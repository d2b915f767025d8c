/*
 * Holds static coin and checkpoint counters shared by every instance.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    public static int coinPicked = 0;
    public Handler han;

    public UnityEngine.UI.Text coinLabel;
    public static int checkpointCrossed;
}
