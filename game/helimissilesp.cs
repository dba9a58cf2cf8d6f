/*
 * Single-player homing missile. Awake sets its forward thrust from spmaster.missilespeed and picks
 * the object tagged "target". Start sets its mass from spmaster.enemymissilemass. Update turns it
 * toward the target every frame, and it destroys itself after 19 seconds.
 */
using UnityEngine;

public class helimissilesp : MonoBehaviour
{

    public GameObject xplo;
    public string tagtohit;
    public bool ismine;
    public GameObject target;
    public int t;


    void Awake()
    {
        constantForce.relativeForce = Vector3.forward * spmaster.missilespeed;
        Invoke("destro", 19);


        ismine = true;
        tagtohit = ("Player");
        gameObject.tag = ("enemymissile");
        // The target is looked up once, so the missile keeps chasing this same object.
        target = GameObject.FindWithTag("target");




    }

    void Start()
    {
       
        
        rigidbody.mass = spmaster.enemymissilemass;
    }
    void destro()
    {
        if (ismine)
        {
            Destroy(gameObject);
        }
    }
    void Update()
    {
        transform.LookAt(target.transform.position);
    }

}
