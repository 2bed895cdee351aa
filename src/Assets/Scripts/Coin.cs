/*
 * Adds the coin value parsed from the object's name to Console.console.coins on first trigger
 * contact, then destroys the coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
    private bool registered;
    public GameObject cointhing;
	
	void Start () {
        this.registered = false;
	}

    void OnTriggerEnter2D(Collider2D Hit) {
        // The flag keeps repeat triggers during the 0.1 s before Destroy from counting twice.
        if (!this.registered) {
            if (cointhing != null) {
                Instantiate(cointhing, transform.position, transform.rotation);
            }
            this.registered = true;
            Console.console.coins += int.Parse(name);
            Destroy(base.gameObject, 0.1f);
        }
    }

	void Update () {
	
	}
}
