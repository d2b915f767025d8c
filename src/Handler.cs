/*
 * An empty component: it adds no fields or methods to MonoBehaviour.
 */
using UnityEngine;

public class Handler : MonoBehaviour {
}
