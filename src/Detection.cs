/*
 * Opens a barrier, by playing its "up" animation, when this object's trigger enters a zone with
 * one of three tags, and closes it again on exit. While the van is inside a zone, body's collider
 * is switched off so it can pass the barrier. Each tag maps to its own barrier object and
 * animation pair.
 */
using UnityEngine;

public class Detection : MonoBehaviour
{
    public GameObject CentralJailBarrior;
    public GameObject Barrior;
    public GameObject BostalJailBarrior;
    public GameObject frontside, leftside, rightside, body;

    private void Start(){}

    private void Update() { }

    private void OnTriggerEnter(Collider col)
    {

        // body's collider is switched off while the van is inside a zone and on again when it leaves.
        if (col.tag == "BarriorEmptyObject")
        {
            Barrior.GetComponent<Animation>().Play("BarriorUP");
            body.GetComponent<Collider>().enabled = false;
        }
        if (col.tag == "Jail1BarriorEmptyObject")
        {
            BostalJailBarrior.GetComponent<Animation>().Play("Jail1BrriorUp");
            body.GetComponent<Collider>().enabled = false;
        }

        if (col.tag == "Jail2BarriorEmptyObject")
        {
            CentralJailBarrior.GetComponent<Animation>().Play("Jail2BrriorUp");
            body.GetComponent<Collider>().enabled = false;
        }
    }

    /// <summary>
    /// The exits mirror the enters, one tag at a time: leaving any single zone turns body's
    /// collider back on, even if the van still overlaps another zone.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "BarriorEmptyObject")
        {
            Barrior.GetComponent<Animation>().Play("BarriorDown");
            body.GetComponent<Collider>().enabled = true;
        }
        if (col.tag == "Jail1BarriorEmptyObject")
        {
            BostalJailBarrior.GetComponent<Animation>().Play("Jail1BrriorDown");
            body.GetComponent<Collider>().enabled = true;
        }

        if (col.tag == "Jail2BarriorEmptyObject")
        {
            CentralJailBarrior.GetComponent<Animation>().Play("Jail2BrriorDown");
            body.GetComponent<Collider>().enabled = true;
        }
    }
}
