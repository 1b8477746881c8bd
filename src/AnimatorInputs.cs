/*
 * Caches animator parameter ids, hashed once from their names, so Animator setters can take an int
 * instead of hashing a string on every call. Each name must match a parameter in the animator
 * controller exactly, or the calls find no parameter.
 */
using UnityEngine;

public class AnimatorInputs{
	public static readonly int inputHorizontal = Animator.StringToHash("InputHorizontal");
	public static readonly int inputVertical = Animator.StringToHash("InputVertical");
	public static readonly int inputMagnitude = Animator.StringToHash("InputMagnitude");
	public static readonly int isCrouching = Animator.StringToHash("IsCrouching");

	public static readonly int weakAttack = Animator.StringToHash("WeakAttack");
	public static readonly int strongAttack = Animator.StringToHash("StrongAttack");
	public static readonly int attackId = Animator.StringToHash("AttackID");

	public static readonly int inputShoot = Animator.StringToHash("Shoot");
	public static readonly int shootingType = Animator.StringToHash("ShootingType");
}
