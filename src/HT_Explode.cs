/*
 * On contact with a Coin-tagged trigger, spawns the explosion here, destroys the coin and raises
 * hit, which BowlingBallMovement reads and clears.
 */
using UnityEngine;

public class HT_Explode : MonoBehaviour {
      public GameObject explosion;
      public bool hit = false;

      void Start(){
         explosion.GetComponent<AudioSource>().volume = PlayerPrefsManager.GetMasterVolume();
      }

  void OnTriggerEnter2D (Collider2D collider) {
      if (collider.gameObject.tag == "Coin")
      {

            Instantiate(explosion, transform.position, transform.rotation);
            hit = true;
            Destroy(collider.gameObject);

            
         
      }
  }
}
