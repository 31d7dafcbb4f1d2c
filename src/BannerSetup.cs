/*
 * Holds a menu widget link, which Play fills and the test finds.
 */
using UnityEngine;

public class BannerSetup : MonoBehaviour {

	public UIWidget menuWidget;
}
