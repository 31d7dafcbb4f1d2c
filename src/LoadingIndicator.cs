/*
 * Carries only a speed, which Main prints and tests range-check.
 */
using UnityEngine;

public class LoadingIndicator : MonoBehaviour {

	public float speed;
}
