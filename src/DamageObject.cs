/*
 * Breakable prop worth 10 points per hit. TakeDamage spawns the hit effects and adds to the shared
 * GameManager.currentMoney. Because health starts at 1, the first hit also spawns the destroy
 * prefab and removes the object.
 */
using UnityEngine;

public class DamageObject : MonoBehaviour {

	public GameObject destroy;
	public GameObject FX;
	public GameObject fx_10;
	private float activeTime;
	private int health = 1;

	public void TakeDamage () {

		health-=1;

		GameManager.currentMoney += 10;
		if(FX != null){
			Instantiate(FX,transform.position,Quaternion.identity);
		}

		Instantiate(fx_10,transform.position,transform.rotation);


		if (health <= 0) {

			Instantiate (destroy, transform.position, transform.rotation);
			
			Destroy (gameObject);
		
		}

	}
}
