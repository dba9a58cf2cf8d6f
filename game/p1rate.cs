/*
 * Reads the saved kill count into mpmaster.p1kills and shows one to ten stars by rank thresholds,
 * enabling a leading run of s1 to s10 and hiding the rest.
 */
using System;
using UnityEngine;

[System.Serializable]
public class p1rate : MonoBehaviour
{
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	public GameObject s4;
	public GameObject s5;
	public GameObject s6;
	public GameObject s7;
	public GameObject s8;
	public GameObject s9;
	public GameObject s10;

	
	void Awake () 
	{			
		// GetInt gives 0 when nothing is saved, which shows one star.
		mpmaster.p1kills =  PlayerPrefs.GetInt("p1kills");
		checkstars();
	}
		
	/// <summary>
	/// The blocks run in order with no else, so the last threshold passed sets the stars; e.g. 150
	/// kills passes the 5, 20, 40, 60, 80 and 100 tests and ends with seven stars.
	/// </summary>
	public void checkstars () 
	{
	// Under 5 kills only s1 shows.
	if(mpmaster.p1kills<5){
		s1.renderer.enabled = true;
		s2.renderer.enabled = false;
		s3.renderer.enabled = false;
		s4.renderer.enabled = false;
		s5.renderer.enabled = false;
		s6.renderer.enabled = false;
		s7.renderer.enabled = false;
		s8.renderer.enabled = false;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}
		
		
	// This boundary is inclusive, so 5 kills shows two stars; every later test is strict, so 20
	// kills still shows two and 21 shows three.
	if(mpmaster.p1kills>=5){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = false;
		s4.renderer.enabled = false;
		s5.renderer.enabled = false;
		s6.renderer.enabled = false;
		s7.renderer.enabled = false;
		s8.renderer.enabled = false;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}		
		
	// From here each block adds one star: above 20, 40, 60 and 80 kills give three, four, five and
	// six.
	if(mpmaster.p1kills>20){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = false;
		s5.renderer.enabled = false;
		s6.renderer.enabled = false;
		s7.renderer.enabled = false;
		s8.renderer.enabled = false;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}
		
	if(mpmaster.p1kills>40){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = true;
		s5.renderer.enabled = false;
		s6.renderer.enabled = false;
		s7.renderer.enabled = false;
		s8.renderer.enabled = false;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}
		
	if(mpmaster.p1kills>60){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = true;
		s5.renderer.enabled = true;
		s6.renderer.enabled = false;
		s7.renderer.enabled = false;
		s8.renderer.enabled = false;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}
		
	if(mpmaster.p1kills>80){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = true;
		s5.renderer.enabled = true;
		s6.renderer.enabled = true;
		s7.renderer.enabled = false;
		s8.renderer.enabled = false;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}
		
	// Above 100 kills, seven stars.
	if(mpmaster.p1kills>100){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = true;
		s5.renderer.enabled = true;
		s6.renderer.enabled = true;
		s7.renderer.enabled = true;
		s8.renderer.enabled = false;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}
		
	// Past 100 the steps widen: above 200, 400 and 600 kills give eight, nine and ten stars.
	if(mpmaster.p1kills>200){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = true;
		s5.renderer.enabled = true;
		s6.renderer.enabled = true;
		s7.renderer.enabled = true;
		s8.renderer.enabled = true;
		s9.renderer.enabled = false;
		s10.renderer.enabled = false;
		}
		
	if(mpmaster.p1kills>400){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = true;
		s5.renderer.enabled = true;
		s6.renderer.enabled = true;
		s7.renderer.enabled = true;
		s8.renderer.enabled = true;
		s9.renderer.enabled = true;
		s10.renderer.enabled = false;
		}
		
	// No threshold goes higher, so every count above 600 shows all ten.
	if(mpmaster.p1kills>600){
		s1.renderer.enabled = true;
		s2.renderer.enabled = true;
		s3.renderer.enabled = true;
		s4.renderer.enabled = true;
		s5.renderer.enabled = true;
		s6.renderer.enabled = true;
		s7.renderer.enabled = true;
		s8.renderer.enabled = true;
		s9.renderer.enabled = true;
		s10.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Each repeat uses mpmaster.p1kills as it stands and does not read PlayerPrefs again.
	/// </summary>
	void Main () {  InvokeRepeating("checkstars", 3, 3);}
}
