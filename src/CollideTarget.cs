/*
 * Unity component whose only state is one TargetContainer reference.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class CollideTarget:MonoBehaviour
{
	/// <summary>
	/// Being public, Unity serializes it, so the Inspector can assign it.
	/// </summary>
	public TargetContainer targetContainer;
} 
