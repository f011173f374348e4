// Stand-in for the asset-store package Invector Third Person Shooter: only the health and shooter
// fields that the scripts read and write; no AI, movement or shooting.
namespace Invector
{
	public class v_AIController : UnityEngine.MonoBehaviour
	{
		public float currentHealth;
	}
}

namespace Invector.CharacterController
{
	public class vThirdPersonController : UnityEngine.MonoBehaviour
	{
		public float currentHealth;
	}
}

public class vShooterManager : UnityEngine.MonoBehaviour
{
	/// <summary>The weapon in the right hand; none when null or destroyed.</summary>
	public UnityEngine.GameObject rWeapon;
	public bool alwaysAiming;
}
