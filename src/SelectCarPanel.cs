/*
 * An empty script: it adds no fields or behavior to its object.
 */
using UnityEngine;

public class SelectCarPanel : MonoBehaviour {
}
