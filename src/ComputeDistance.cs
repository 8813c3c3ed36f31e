/*
 * Gives the player's Rigidbody an upward push each time the space bar goes down; the sphere tagged
 * "Static Planet" is looked up at start.
 */
using UnityEngine;

public class ComputeDistance : MonoBehaviour
{
    Rigidbody playerObject;
    
    //debug
    public GameObject staticPlanet;

    void Start()
    {
        playerObject = GetComponent<Rigidbody>();
        staticPlanet = GameObject.FindGameObjectWithTag("Static Planet");
    }

    
    void Update()
    {
        applyThrust();
    }

    float DistanceSqr(GameObject otherPlanet) {
        var distance = Vector3.Distance(transform.position, otherPlanet.transform.position);
        return Mathf.Pow(distance, 2);
    }

    void applyThrust(){
        //on space_bar pressed then apply thrust
        if(Input.GetKeyDown(KeyCode.Space)){
            // GetKeyDown is true only on the frame the key goes down, so holding space gives one
            // push.
            playerObject.AddForce(new Vector3(0,100,0));
        }
    }
}
