/*
 * Turns a robot to face one of four directions. north, west, south and east set where to 1, 2, 3
 * or 4, and check runs every three seconds to compare that target with the idle clip now playing.
 * Each idle clip idle1 to idle4 stands for one facing. Each coroutine plays turn and idle clips
 * one second apart until the matching idle is reached, and some targets pass through a middle
 * facing. Nothing starts when the playing idle already matches where, or when a turn clip is
 * playing at check time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class robolook : MonoBehaviour
{

	public bool once;
	/// <summary>
	/// This is the target facing: 1 north, 2 west, 3 south, 4 east, set by the four methods below,
	/// and 0 until one of them is called.
	/// </summary>
	public int where;
	/// <summary>
	/// Each if pairs a different idle clip or target, so while one idle clip plays, at most one
	/// coroutine starts per call.
	/// </summary>
	public virtual void  check (){
	
		if(animation.IsPlaying("idle1") && where == 2){
			StartCoroutine(onetwo());
		}
		
				if(animation.IsPlaying("idle1") && where == 3){
			StartCoroutine(onethree());
		}
		
				if(animation.IsPlaying("idle1") && where == 4){
			StartCoroutine(onefour());
		}
		
		if(animation.IsPlaying("idle2") && where == 3){
			StartCoroutine(twothree());
		}
		
		if(animation.IsPlaying("idle2") && where == 4){
			StartCoroutine(twofour());
		}
		
		
		if(animation.IsPlaying("idle2") && where == 1){
			StartCoroutine(twoone());
		}
		
		if(animation.IsPlaying("idle4") && where == 1){
			StartCoroutine(fourone());
		}
		
		if(animation.IsPlaying("idle4") && where == 2){
			StartCoroutine(fourtwo());
		}
		
		
			if(animation.IsPlaying("idle4") && where == 3){
			StartCoroutine(fourthree());
		}
		
		if(animation.IsPlaying("idle3") && where == 1){
			StartCoroutine(threeone());
		}
		
			if(animation.IsPlaying("idle3") && where == 2){
			StartCoroutine(threetwo());
		}
		
			if(animation.IsPlaying("idle3") && where == 4){
			StartCoroutine(threefour());
		}
	
	}
	public virtual IEnumerator threefour (){
	animation.Play("turn3");
	yield return new WaitForSeconds (1);
		animation.Play("idle4");
		
	}
	public virtual IEnumerator threetwo (){
		print ("threetwo");
	animation.Play("turn10");
	yield return new WaitForSeconds (1);
		animation.Play("idle2");
		
	}
	
		/// <summary>
		/// Goes from facing 3 to facing 1 by way of 4, first turn3 to idle4 and then turn4 to
		/// idle1, so idle1 starts three seconds after the call.
		/// </summary>
		public virtual IEnumerator threeone (){
	animation.Play("turn3");
	yield return new WaitForSeconds (1);
		animation.Play("idle4");
	yield return new WaitForSeconds (1);
		animation.Play("turn4");
			yield return new WaitForSeconds (1);
		animation.Play("idle1");
		
	}
	
	
		public virtual IEnumerator onetwo (){
		animation.Play("turn1");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle2");
	
	}
	
			public virtual IEnumerator onethree (){
		animation.Play("turn1");
		
				yield return new WaitForSeconds (1);
		animation.Play("idle2");
		yield return new WaitForSeconds (1);
		animation.Play("turn2");
		yield return new WaitForSeconds (1);
		animation.Play("idle3");
	
	}
	
	
		public virtual IEnumerator onefour (){
			print ("one four");
		animation.Play("turn8");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle4");

}
	
		public virtual IEnumerator twothree (){
		animation.Play("turn2");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle3");
	
}
	
		/// <summary>
		/// Goes from facing 2 to facing 4 by way of 1, using turn11 and then turn8.
		/// </summary>
		public virtual IEnumerator twofour (){
		animation.Play("turn11");
		yield return new WaitForSeconds (1);
		animation.Play("idle1");
		yield return new WaitForSeconds (1);
		animation.Play("turn8");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle4");
	
}	
	
		public virtual IEnumerator twoone (){
	print ("two one");
		animation.Play("turn11");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle1");
	
}

		public virtual IEnumerator fourthree (){
		print("four three");
		animation.Play("turn9");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle3");
	
}

		public virtual IEnumerator fourone (){
		animation.Play("turn4");
		yield return new WaitForSeconds (1);
		animation.Play("idle1");
	
}

		public virtual IEnumerator fourtwo (){
		animation.Play("turn4");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle1");
		
		yield return new WaitForSeconds (1);
		animation.Play("turn1");
		
		yield return new WaitForSeconds (1);
		animation.Play("idle2");
	
}
		
	public virtual void  north (){
	where = 1;
}
public virtual void  west (){
	where = 2;
}
public virtual void  south (){
	where = 3;
}
public virtual void  east (){
	where = 4;
}
	/// <summary>
	/// The engine calls Main before Start: check repeats every three seconds after a three second
	/// delay.
	/// </summary>
	public virtual void  Main (){
	InvokeRepeating("check",3,3);
}
}
