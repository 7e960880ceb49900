using UnityEngine;

/// <summary>
/// Falls once the first enemy bird found at start has met TAG.
/// </summary>
public class Projectile : MonoBehaviour {

    EnemyBirdMovements enemy;
	// Use this for initialization
	void Start () {
        // Binds to whichever enemy exists at start; throws later if none does.
        enemy = FindObjectOfType<EnemyBirdMovements>();
    }
	
	// Update is called once per frame
	void Update () {
        if (enemy.gethasDetectBird())
        {
            transform.Translate(Vector2.down * 4f * Time.deltaTime);
        }
           
        
    }

   
}
