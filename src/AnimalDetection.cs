using UnityEngine;

/*
 * Attach to the collider you want to detect collisions with
 */

public class AnimalDetection : MonoBehaviour
{
    public int counter;
    public int target;

	// Use this for initialization
	void Start ()
	{
	    counter = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (counter >= target)
	    {
            // One one-second call is queued, then the check stops.
            Invoke("TaskComplete", 1f);
            enabled = false;
	    }   
	}
    void OnTriggerEnter(Collider col)
    {
        counter++;
    }

    void TaskComplete()
    {
            Camera.main.GetComponent<GameDialogs>().Dia_Success();
    }
}
