using UnityEngine;
using UnityEngine.UI;

public class CheckingColliderDetact : MonoBehaviour {

	void Start () {
	}
	
	void OnCollisionEnter(Collision coll)
	{
		// Tag match is exact and case-sensitive; each hit goes to the enemy-hit health bar.
		if(coll.gameObject.tag == "enemy_car")
		{
			print("name collider==="+coll.gameObject.name);
			EnemyHealthReduce._InstanceHealth.ReducePlayerHealth();
		}
	}
}
