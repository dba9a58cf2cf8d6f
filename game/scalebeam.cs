using UnityEngine;

[System.Serializable]
public class scalebeam : MonoBehaviour
{
	public Transform p;
	public virtual void  OnTriggerEnter ( Collider other  ) 
{
  if(other.gameObject.tag == "world")
  {
  if(p.transform.localScale.y > 0.1f)
  {
  Vector3 scale = p.transform.localScale;
  scale.y-=.2f;
  p.transform.localScale = scale;
  }
}
}
/// <summary>
/// Runs every physics step while touching the world, shrinking p by 0.2 each step while p is
/// taller than 0.1.
/// </summary>
public virtual void  OnTriggerStay ( Collider other  ) 
{
  if(other.gameObject.tag == "world")
  {
  if(p.transform.localScale.y > 0.1f)
  {
  Vector3 scale = p.transform.localScale;
  scale.y-=.2f;
  p.transform.localScale = scale;
  }
}
}
public virtual void  OnTriggerExit ( Collider other  ) 
{
  // Leaving the world grows p by a fixed 1, not by the amount it shrank.
  if(other.gameObject.tag == "world")
  {
 Vector3 scale = p.transform.localScale;
 scale.y+=1;
 p.transform.localScale = scale;
}
}
}
