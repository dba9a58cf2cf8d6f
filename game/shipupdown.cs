/*
 * Keeps a ship between heights 85 and 250. Each frame a downward ray measures the gap to the
 * ground. The ship is pushed down when the gap is over 150, unless a mine trigger blocks it, and
 * pushed up when the gap is under 150 and the ship is below 200.
 */
using UnityEngine;

[System.Serializable]
public class shipupdown : MonoBehaviour
{
	public float dist;
	public bool isblocked;
	public virtual void  Update (){
		RaycastHit hit;

		if (Physics.Raycast (transform.position, -Vector3.up, out hit))
			dist = hit.distance;
		if (!(dist <= 150))
			if (!isblocked)
				rigidbody.AddForce (0, -20, 0);
		
		// At a gap of exactly 150, neither push applies.
		if (!(dist >= 150))
			if (!((transform.position.y >= 200)))
		{
			print ("up");
			rigidbody.AddForce (0, 20, 0);}
			
		Vector3 pos = transform.position;
		pos.y = Mathf.Clamp(pos.y,85,250);
		transform.position = pos;

}
public virtual void OnTriggerStay ( Collider other  ) 
{
  if(other.gameObject.tag == "mine"){
  isblocked = true;}
  if(other.gameObject.tag == "up"){
  if (!((transform.position.y >= 200)))
    rigidbody.AddRelativeForce (0, 22, 0);
 }

}

public virtual void OnTriggerExit ( Collider other  ) 
{
  if(other.gameObject.tag == "mine"){
  isblocked = false;}
  }
}
