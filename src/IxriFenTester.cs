/*
 * Acts as a pickup box. When an object tagged Player enters its 2D trigger, it reports powerSpawn
 * to the player's Powerups component, spawns the matching PowerUp prefab in its place and destroys
 * itself. The player and its Powerups are looked up once, in Start.
 */
using UnityEngine;

public class IxriFenTester : MonoBehaviour
{
    private float randValue;
    private float randValue2;
	/// <summary>
	/// Selects the power from 1 to 9. Any other value makes the trigger do nothing, and the box
	/// stays.
	/// </summary>
	public int powerSpawn;

    private GameObject _player;
    private Powerups _powers;

	void Start()
	{
		// A Player-tagged object carrying Powerups must exist when this starts, because the
		// trigger uses _powers without checking it.
		_player = GameObject.FindGameObjectWithTag("Player");
		_powers = _player.GetComponent<Powerups>();
	}

	void OnTriggerEnter2D(Collider2D col)	// Activates the powerup when the player gets the box
	{
		if(col.tag == "Player")
		{
			// The branches differ only in the number; for example, powerSpawn 4 calls
			// PowerActivated(4) and loads "PowerUp4".
			if(powerSpawn == 1)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp1"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 2)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp2"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 3)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp3"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 4)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp4"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 5)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp5"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 6)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp6"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 7)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp7"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 8)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp8"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
			else if(powerSpawn == 9)
			{
				_powers.PowerActivated(powerSpawn);
				
				Instantiate(Resources.Load("PowerUp9"), transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
		}
	}
}
