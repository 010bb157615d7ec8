/*
 * Pushes the rigidbody forward by thrust every physics step while its speed stays below 130 units
 * per second.
 */
using UnityEngine;

public class TestMove : MonoBehaviour
{

	public float thrust;
	public Rigidbody rb;
	public Transform childTransform;
	
	public int smooth;
	
	void Start () 
	{
		rb = GetComponent<Rigidbody>();
		childTransform = childTransform.GetComponent<Transform>();
	}
	
	void FixedUpdate () {
		if (rb.velocity.magnitude <130.0f)
		{
			rb.AddForce(transform.forward * thrust);
		}
	}
	
	
}
