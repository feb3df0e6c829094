/*
 * Empty component that adds no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class MDexplosion : MonoBehaviour {
}
