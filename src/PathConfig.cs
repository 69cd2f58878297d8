/*
 * Inspector settings for a path tween: its duration, easing and a speed flag.
 */
using UnityEngine;
using DG.Tweening;


public class PathConfig : MonoBehaviour {

	public float duration;
	public bool isSpeed = false;
	public Ease easeType = Ease.Linear;

}
