using UnityEngine;

/// <summary>
/// Chests on the road damage the car, less so the more resistant it is.
/// </summary>
public class CarCollisions : MonoBehaviour
{
	float chestDamage;

	public void SetupChestDamage()
	{
		chestDamage = ResourcesManager.DamageChestDMG / GetComponent<Parametrs>().damageResistance;
	}

	void OnCollisionEnter(Collision col)
	{
		ChestBehaviour chest = col.gameObject.GetComponent<ChestBehaviour>();
		if (chest != null)
		{
			SingletonBehaviour<PlayerManager>.instance.damage += chestDamage;
			chest.DischargeChest();
		}
	}
}
