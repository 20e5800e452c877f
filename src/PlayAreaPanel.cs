/*
 * A script with no behavior that holds one public Image, heartt4.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayAreaPanel : MonoBehaviour {

	public Image heartt4;
}
