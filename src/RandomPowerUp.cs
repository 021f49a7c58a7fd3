/*
 * At start, with a 45% chance, replaces this object with an IxriFenRandom prefab; otherwise the
 * object stays.
 */
using UnityEngine;

public class RandomPowerUp : MonoBehaviour
{
	void Start()	// 45% of powerups spawning instead ixrifenes
	{
        if (Random.value <= 0.45f)
		{
			Instantiate(Resources.Load("IxriFenRandom"), transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
