/*
 * After Delay seconds, moves ObjectToMove toward its starting position plus the offset (MoveX,
 * MoveY, MoveZ).
 */
using UnityEngine;

public class Effect_MoveBy_A : MonoBehaviour {
	

	public GameObject ObjectToMove;
	public float MoveX = 0.0f;
	public float MoveY = 0.0f;
	public float MoveZ = 0.0f;
	public float Speed = 2.0f;
	public float Delay = 0.1f;
	Vector3 target;
	bool moving;
	
void Start () {

if (ObjectToMove != null)
{
// The target is fixed once, here. With no ObjectToMove, moving never turns on and Update does
// nothing.
target = ObjectToMove.transform.position + new Vector3(MoveX, MoveY, MoveZ);
if (ObjectToMove != null)
{
Invoke("StartMoving", Delay);
}
}

}

void StartMoving () {
moving = true;
}

// After Delay, moves Speed units a second and stops on the target.
void Update () {
if (moving)
{
ObjectToMove.transform.position = Vector3.MoveTowards(ObjectToMove.transform.position, target, Speed * Time.deltaTime);
}
}
}
