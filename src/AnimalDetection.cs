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
            // Checked each frame, so another one-second call is queued every frame while the goal
            // holds.
            Invoke("TaskComplete", 1f);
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
