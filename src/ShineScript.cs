/*
 * A MonoBehaviour with an empty body, adding no behaviour of its own.
 */
using UnityEngine;

public class ShineScript : MonoBehaviour {
}
