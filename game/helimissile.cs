/*
 * Steers a networked missile toward a plane every frame and expires it after five seconds. On the
 * owning client, it targets whichever of the "Player" and "enemyplane" objects is nearer. On other
 * clients, it aims at the local "Player". Only the owner destroys it across the network, and only
 * the owner spawns a networked explosion when it touches a "mine" or its tagtohit target.
 */
using UnityEngine;

public class helimissile : Photon.MonoBehaviour
{
	
	public GameObject xplo;
	public string tagtohit;
    public bool ismine;
    public GameObject target;
    public GameObject targettwo;
    public float dda;
    public float ddb;

    void Awake()
    {

        Invoke("destro", 5);


        if (photonView.isMine)
        {
            ismine = true;
            tagtohit = ("enemyplane");
			gameObject.tag = ("enemymissile");
            target = GameObject.FindWithTag("Player");
            targettwo = GameObject.FindWithTag("enemyplane");
            // If no "Player" is found, the enemy plane is used. When both exist, the nearer one is
            // kept, and a tie keeps "Player".
            if (target == null) target = targettwo;
            if (targettwo != null)
            {
                dda = Vector3.Distance(target.transform.position, transform.position);
                ddb = Vector3.Distance(targettwo.transform.position, transform.position);
                if (dda > ddb)
                {
                    target = targettwo;
                }
            }
        }
        else
        {
            tagtohit = ("Player");
            gameObject.tag = ("enemymissile");
            target = GameObject.FindWithTag("Player");
        }



    }
    void destro()
    {
        if (ismine)
        {
            // PhotonNetwork.Destroy removes the networked copies, so the five-second expiry ends
            // the missile for every client.
            PhotonNetwork.Destroy(gameObject);
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter (Collider other)
	{
        if (ismine)
        {
            if (other.gameObject.tag == ("mine") || other.gameObject.tag == (tagtohit))
                PhotonNetwork.Instantiate(xplo.name, transform.position, transform.rotation, 0);

        }
	}
	
	
	void Update ()
	{
		// LookAt only turns the missile toward the target each frame. It does not move it.
		transform.LookAt(target.transform.position);
	}
}
