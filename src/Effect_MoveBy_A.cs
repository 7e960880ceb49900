using UnityEngine;

public class Effect_MoveBy_A : MonoBehaviour {
	

	public GameObject ObjectToMove;
	public float MoveX = 0.0f;
	public float MoveY = 0.0f;
	public float MoveZ = 0.0f;
	public float Speed = 2.0f;
	public float Delay = 0.1f;
	
void Start () {

// Start does nothing when ObjectToMove is null.
if (ObjectToMove != null)
{
if (ObjectToMove != null)
{

}
}

}
}
