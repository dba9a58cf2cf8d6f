/*
 * Counts missile hits on a boss robot and flashes a light for two frames on each hit. When the
 * count passes robohitlimit, die runs once. It raises the shared boss-kill count and spawns fire
 * after one second. It then removes the top, sets robotdie and spawns the death object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class robokill : MonoBehaviour
{
	public GameObject death;
	public GameObject robotop;
	public int robohit; 
	public float robohitlimit;
	public bool once;
	public GameObject lt;
	public GameObject fire;
	public GameObject message;
	public GameObject robobottom;
	public virtual void  Awake (){
	spmaster.bosskills = 0;

}
	public virtual void  Start (){
}
public virtual IEnumerator OnTriggerEnter (Collider other){
	if(other.gameObject.tag=="missile"){
		lt.light.enabled = true;
		robohit++;
		// With robohitlimit 10, the eleventh hit starts die, and once stops later hits from
		// starting it again.
		if(robohit > robohitlimit && !once){
			once = true;
			StartCoroutine(die());
		}
		yield return null;

		yield return null;

		lt.light.enabled = false;
	}
}
	public virtual IEnumerator mess (){
		yield return new WaitForSeconds (0.75f);
		message.animation.Play("message2");
	
		}
public virtual IEnumerator die (){
		StartCoroutine(mess());
		spmaster.bosskills++;
        robotop.animation.CrossFade("roboidle");
		
        yield return new WaitForSeconds (1);
        Instantiate(fire, this.gameObject.transform.position, this.gameObject.transform.rotation);
		
		yield return null;
		yield return null;
	
		Destroy(robotop);
		spmaster.robotdie = true;
		Instantiate(death, this.gameObject.transform.position, this.gameObject.transform.rotation);

    robobottom.animation.Stop();
	
}
}
