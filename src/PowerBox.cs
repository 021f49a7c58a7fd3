/*
 * Pick-up box that rolls a power number once when it starts and hands it over when the player
 * touches it. Start caches the Powerups component from the object tagged Player and draws
 * powerSpawn. OnTriggerEnter2D then passes that number to Powerups.PowerActivated, spawns the
 * matching PowerUpN prefab from Resources at the box's position and destroys the box.
 */
using UnityEngine;

public class PowerBox : MonoBehaviour {

    float randValue;
    float randValue2;

    /// <summary>
    /// Although this is public and shows in the Inspector, Start always overwrites it, because one
    /// of its branches matches every possible roll.
    /// </summary>
    public int powerSpawn;

    private GameObject _player;
    private Powerups _powers;

    void Start () {
        _player = GameObject.FindGameObjectWithTag("Player");
        _powers = _player.GetComponent<Powerups>();

        // Random.value lies in [0, 1], so one branch below always matches. Tracing the order gives
        // these chances: 1 gets 0.68 to 1 (32%), 5 gets 25%, 2 and 4 get 10% each, 8 gets 6.1%, 6
        // and 7 get 5% each, 9 gets 3.9% and 3 gets 3%. For 6, rolls from 0.2 up are already taken
        // by the branch for 3.
        randValue = Random.value;

        if (randValue >= .68f && randValue <= 1)
        {
            powerSpawn = 1;
        }
        else if (randValue >= .58f && randValue < .68f)
        {
            powerSpawn = 2;
        }
        else if (randValue >= .33f && randValue < .58f)
        {
            powerSpawn = 5;
        }
        else if (randValue >= .23f && randValue < .33f)
        {
            powerSpawn = 4;
        }
        else if (randValue >= .2f && randValue < .23f)
        {
            powerSpawn = 3;
        }
        else if (randValue >= .15f && randValue < .22f)
        {
            powerSpawn = 6;
        }
        else if (randValue >= .1f && randValue < .15f)
        {
            powerSpawn = 7;
        }
        else if (randValue >= .039f && randValue < .1f)
        {
            powerSpawn = 8;
        }
        else if (randValue >= 0 && randValue < .039f)
        {
            powerSpawn = 9;
        }

        
	
	}
	

    void OnTriggerEnter2D (Collider2D col) {



        // Only a collider tagged Player counts, and the box destroys itself after handing over its
        // power, so it gives at most one. The branches differ only in the number and the prefab
        // name PowerUp1 to PowerUp9. The box is consumed even when PowerActivated ignores a power
        // from 1 to 6.
        if (col.tag == "Player")
        {
            if (powerSpawn == 1)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp1"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 2)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp2"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 3)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp3"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 4)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp4"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 5)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp5"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 6)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp6"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 7)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp7"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 8)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp8"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

            else if (powerSpawn == 9)
            {

                _powers.PowerActivated(powerSpawn);
                Instantiate(Resources.Load("PowerUp9"), transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
    }
}
