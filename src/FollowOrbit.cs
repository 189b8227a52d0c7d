/*
 * Eases the object toward follow_point each physics step by speed times the fixed step, facing
 * that point unless monsterCam is set.
 */
using UnityEngine;

public class FollowOrbit : MonoBehaviour
{
    public Transform follow_point;
    public float speed = 0.03f;
    public bool follow = true;
    public bool monsterCam;
    
    // Use this for initialization
    void Start() {
    
    }
    
    void FixedUpdate ()
    {
    	if(follow)
    	{
         	Vector3 current = Vector3.Lerp(transform.position, follow_point.position, speed * Time.deltaTime);
         	transform.position = current;
         	if(!monsterCam)
         	{
         		transform.LookAt(follow_point.position);
         	}
        }
    }
}
