using UnityEngine;
using UnityEngine.UI;

public class CheckingColliderDetact : MonoBehaviour {

	void Start () {
	}
	
	void OnCollisionEnter(Collision coll)
	{
		// Tag match is exact and case-sensitive; hits are only logged.
		if(coll.gameObject.tag == "enemy_car")
		{
			print("name collider==="+coll.gameObject.name);
		}
	}
}
