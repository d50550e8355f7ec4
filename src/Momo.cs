/*
 * Makes a NavMeshAgent chase the Player transform once it comes within DistanciaPersegir units;
 * Persegir is never cleared here, so the chase goes on however far the player later gets.
 */
using UnityEngine;

public class Momo : MonoBehaviour {
    public Transform Player;
    private UnityEngine.AI.NavMeshAgent Agent;
    float Dist;
    public bool Persegir;
    public float DistanciaPersegir = 15;

    private void Awake()
    {
        Agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        Dist = Vector3.Distance(Player.position, transform.position);
        if (Dist <= DistanciaPersegir)
        {
            Persegir = true;
        }
        

        if (Persegir)
        {
            Agent.SetDestination(Player.position);
        }
    }
}
