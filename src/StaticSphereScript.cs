/*
 * Scales the sphere by its Mass on wake, so Mass 2 doubles every axis.
 */
using UnityEngine;

public class StaticSphereScript : MonoBehaviour
{
    public float Mass;

    void Awake(){
        transform.localScale = new Vector3(Mass * transform.localScale.x, Mass * transform.localScale.y, Mass * transform.localScale.z);
    }
}
