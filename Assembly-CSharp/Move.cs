/*
 * Each physics step, moves its object toward targetPosition at speed units per second, and
 * destroys it destroyTime seconds after Start.
 */
using UnityEngine;
using System.Collections;
public class Move : MonoBehaviour { 
	public float speed ;

		public float destroyTime ;
		public Vector3 targetPosition = new Vector3(0,100,0);

	
	void Start(){
		
			StartCoroutine ("MoveObject");
		
	}
	void FixedUpdate () {
		transform.localPosition = Vector3.MoveTowards(transform.localPosition,targetPosition,Time.deltaTime * speed);
			
	}



	IEnumerator MoveObject()
	{
		yield return new WaitForSeconds(destroyTime);
		Destroy(this.gameObject);

	}
}
