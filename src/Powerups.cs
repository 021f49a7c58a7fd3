/*
 * Applies the player's power-ups and later undoes them. PowerActivated runs the effect for a
 * number sent by a PowerBox; for powers 1 to 6 it also stores the number in powerSelected and sets
 * powerIsOn. When the player next enters a trigger tagged ColorChange, OnTriggerEnter2D runs the
 * undo step for that power and clears powerIsOn. Powers 7 to 9 are one-shot calls on
 * CubeCharacter. Start must cache the components before any power arrives.
 */
using UnityEngine;
using System.Collections;

public class Powerups : MonoBehaviour {

    int powerSelected;
    bool powerIsOn;
    /// <summary>
    /// A gate hit sets this flag and DelayTrigger clears it two seconds later, so repeated
    /// ColorChange contacts within that window do nothing.
    /// </summary>
    bool isEntering;

    CubeCharacter _player;
    CameraPoint _cameraPoint;
    Rigidbody2D _rigit;
    Transform playerScale;
    Transform cubeScale;

    /// <summary>
    /// Both sizes are written to the player and to the Cube-tagged mesh: scaleDec when power 4
    /// starts, and scaleInc when it ends at the gate.
    /// </summary>
    public Vector3 scaleInc;
    public Vector3 scaleDec;

    public GameObject shield;
    MeshRenderer shieldMesh;

	void Start () {
        _player = GetComponent<CubeCharacter>();
        _cameraPoint = GetComponentInChildren<CameraPoint>();
        _rigit = GetComponent<Rigidbody2D>();
        playerScale = GetComponent<Transform>();

        GameObject cubeMesh = GameObject.FindGameObjectWithTag("Cube");
        cubeScale = cubeMesh.GetComponent<Transform>();

        shieldMesh = shield.GetComponent<MeshRenderer>();
    }

    public void PowerActivated(int PowerNumber)
    {
        // Only powers 1 to 6 last until the gate, one at a time, so a second one before the gate
        // is not taken; 7 to 9 act at once and keep the held power.
        if (PowerNumber <= 6 && powerIsOn)
            return;
        if (PowerNumber <= 6)
            powerSelected = PowerNumber;

        if (PowerNumber == 1)
        {
            _cameraPoint.ChangeCameraPosition();
            powerIsOn = true;
        }
         else if (PowerNumber == 2)
        {
            _player.DoubleJump();
            powerIsOn = true;
        }
         else if (PowerNumber == 3)
        {
            _player.GravityMod();
            // The gravity scale stays at 15 while the power lasts, and the gate sets it to 30.
            _rigit.gravityScale = 15;
            powerIsOn = true;
           
        }

        else if (PowerNumber == 4)
        {
            ScaleDec();
            powerIsOn = true;
        }

        else if (PowerNumber == 5)
        {
            shieldMesh.enabled = true;
            _player.ShieldActivated();
            powerIsOn = true;
        }

         else if (PowerNumber == 6)
        {
            _player.DoubleCoins();
            powerIsOn = true;
        }

         else if (PowerNumber == 7)
         {
             _player.ScoreInc();
         }
         else if (PowerNumber == 8)
         {
             _player.DiamondInc();
         }

         else if (PowerNumber == 9)
         {
             _player.Chest();
         }
    }

    void ScaleInc()
    {
        playerScale.localScale = scaleInc;
        cubeScale.localScale = scaleInc;
    }

    void ScaleDec()
    {
        playerScale.localScale = scaleDec;
        cubeScale.localScale = scaleDec; 

    }


	void OnTriggerEnter2D (Collider2D col) {

        if (col.tag == "ColorChange" && isEntering == false && powerIsOn == true)
        {
            isEntering = true;

            powerIsOn = false;

            // Powers 1, 2, 5 and 6 end by calling the same CubeCharacter or camera method that
            // started them, and power 3 also calls GravityMod again. Power 4 applies scaleInc, and
            // power 5 also hides the shield mesh.
            if (powerSelected == 1)
            {
                _cameraPoint.ChangeCameraPosition();
            }

            else if (powerSelected == 2)
            {
                _player.DoubleJump();
            }

            else if (powerSelected == 3)
            {
                _player.GravityMod();
                _rigit.gravityScale = 30;
            }
            else if (powerSelected == 4)
            {
                ScaleInc();
            }
            else if (powerSelected == 5)
            {
                shieldMesh.enabled = false;
                _player.ShieldActivated();
            }
            else if (powerSelected == 6)
            {
                _player.DoubleCoins();
            }
            StartCoroutine(DelayTrigger());
        }
	    }


    IEnumerator DelayTrigger()
    {
        yield return new WaitForSeconds(2);
        isEntering = false;
    }

}
